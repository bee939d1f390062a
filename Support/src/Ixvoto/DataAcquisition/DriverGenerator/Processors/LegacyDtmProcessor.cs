/*
 * Generates two source files for the driver and then checks resource addressing for clashes, and
 * it does this only when CompilerConfiguration.CreateDtmClasses is set. Run first writes the
 * allocator class file. It then writes the legacy file, which holds address-list initializers
 * built from packed memory addresses, plus one operator function per server-compatible resource
 * and per net command. All generated text is concatenated from StringTable fragments and generated
 * names. Every data object (conditions, RPN items, access coordinates, addresses, value arrays)
 * becomes a declaration through CreateObject, which picks a provider from the static
 * constructorProviders table and recurses into object-valued parameters. Failures are reported
 * through AddNotification as Error objects, and the methods signal them by returning null or
 * false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.Common;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
	/// <summary>
	/// Driver builder step whose static tables are shared by every instance; the only per-run state
	/// is the Driver passed to Run.
	/// </summary>
	public class LegacyDtmProcessor : DriverBuilderProcessor
	{
		private const string CommandResourcePrefix = "CM_";
		private const string GeneratedSourceExtension = ".mg.cpp";
		private const string HeaderExtension = ".h";

		/// <summary>
		/// GetConstructorProvider takes the first entry whose MatchesType accepts an object, so
		/// entry order decides which provider wins when more than one could match.
		/// </summary>
		private static LegacyConstructorProviderCore[] constructorProviders;
		/// <summary>
		/// Maps the four resource types RI, RO, RC and RD to an addressing prefix (SecondItem) and
		/// a code (ThirdItem); any other type gets two empty strings from
		/// GetResourceAddressingPrefixAndCode.
		/// </summary>
		private static Tern<ResourceType, string, string>[] resourceAddressingCodes;
		/// <summary>
		/// Groups of addressing keys that must not appear together; a string listed in two groups
		/// would make Dictionary.Add throw in ValidateNoAddressingOverlapOfType.
		/// </summary>
		private static string[][] overlappingResourceTypeCodes;

		public LegacyDtmProcessor()
		{
		}

		/// <summary>
		/// Runs once before the class is first used, so the StringTable lookups here happen a
		/// single time and the tables keep the resolved strings.
		/// </summary>
		static LegacyDtmProcessor()
		{
			// The generic value-collection getter is registered twice, once for NumericDataValue
			// arrays and once for DataValue arrays; the numeric entry comes first, so it is tried
			// first.
			constructorProviders = new LegacyConstructorProviderCore[]
			{
				new LegacyConstructorProvider<RpnOperatorAccessCoordinates>(new ConstructorGetter<RpnOperatorAccessCoordinates>(GetRpnOperatorAccessCoordinatesConstructor)),
				new LegacyConstructorProvider<RpnOperatorAnd>(new ConstructorGetter<RpnOperatorAnd>(GetRpnOperatorAndConstructor)),
				new LegacyConstructorProvider<RpnOperatorLookUp>(new ConstructorGetter<RpnOperatorLookUp>(GetRpnOperatorLookUpConstructor)),
				new LegacyConstructorProvider<RpnOperatorNot>(new ConstructorGetter<RpnOperatorNot>(GetRpnOperatorNotConstructor)),
				new LegacyConstructorProvider<RpnOperatorOr>(new ConstructorGetter<RpnOperatorOr>(GetRpnOperatorOrConstructor)),
				new LegacyConstructorProvider<RpnOperatorEquals>(new ConstructorGetter<RpnOperatorEquals>(GetRpnOperatorEqualsConstructor)),
				new LegacyConstructorProvider<RpnValue>(new ConstructorGetter<RpnValue>(GetRpnValueConstructor)),
				new LegacyConstructorProvider<AccessCoordinates>(new ConstructorGetter<AccessCoordinates>(GetAccessCoordinatesConstructor)),
				new LegacyConstructorProvider<PhysicalAddress>(new ConstructorGetter<PhysicalAddress>(GetPhysicalAddressConstructor)),
				new LegacyConstructorProvider<NumericDataValue[]>(new ConstructorGetter<NumericDataValue[]>(GetValueCollectionConstructor<NumericDataValue>)),
				new LegacyConstructorProvider<DataValue[]>(new ConstructorGetter<DataValue[]>(GetValueCollectionConstructor<DataValue>)),
				new LegacyConstructorProvider<RpnOperatorAddition>(new ConstructorGetter<RpnOperatorAddition>(GetRpnOperatorAdditionConstructor)),
				new LegacyConstructorProvider<RpnOperatorDivision>(new ConstructorGetter<RpnOperatorDivision>(GetRpnOperatorDivisionConstructor)),
				new LegacyConstructorProvider<RpnOperatorMultiplication>(new ConstructorGetter<RpnOperatorMultiplication>(GetRpnOperatorMultiplicationConstructor)),
				new LegacyConstructorProvider<RpnOperatorSubtraction>(new ConstructorGetter<RpnOperatorSubtraction>(GetRpnOperatorSubtractionConstructor)),
			};

			resourceAddressingCodes = new Tern<ResourceType, string, string>[]
			{
				new Tern<ResourceType, string, string>( ResourceType.RI, StringTable.ReadString(221502), StringTable.ReadString(225986)),
				new Tern<ResourceType, string, string>( ResourceType.RO, StringTable.ReadString(221395), StringTable.ReadString(225993)),
				new Tern<ResourceType, string, string>( ResourceType.RC, StringTable.ReadString(221426), StringTable.ReadString(226000)),
				new Tern<ResourceType, string, string>( ResourceType.RD, StringTable.ReadString(221471), StringTable.ReadString(226007)),
			};

			overlappingResourceTypeCodes = new string[][]
			{
				new string[] { StringTable.ReadString(226014), StringTable.ReadString(226037) },
				new string[] { StringTable.ReadString(226060), StringTable.ReadString(226083) },
			};
		}

		/// <summary>
		/// Orchestrates the whole step; its result is false if the legacy file could not be built
		/// or if validation found a clash.
		/// </summary>
		public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver)
		{
			bool success = true;

			// With generation switched off, the step reports success and neither writes files nor
			// validates.
			if (!CompilerConfiguration.CreateDtmClasses)
			{
				return true;
			}

			// Any exception from the steps below is replaced by a single generic Error
			// notification and a false result, and the exception details are dropped.
			try
			{
				// The class name wraps CompilerConfiguration.Msk.Value between two fixed
				// fragments, and it names both the generated class and the two output files.
				var driverClassName = StringTable.ReadString(220667) + CompilerConfiguration.Msk.Value + StringTable.ReadString(220678);

				CreateClassWithDynamicMemoryAllocation(driverClassName);
				
				// Compound &= on bool always evaluates its right operand, so validation still runs
				// when the legacy portion fails, and every clash is still reported.
				success &= CreateLegacyPortionOfDtm(driverClassName, driver);
				
				success &= ValidateAddressingSpecification(driver);
				
				return success;
			}
			catch (Exception)
			{
				Error error = new Error(StringTable.ReadString(1885));
				AddNotification(error);
				return false;
			}
		}

		/// <summary>
		/// Assembles the allocator file as a header, fixed fragments and the class body, then
		/// replaces any existing file at the target path.
		/// </summary>
		private void CreateClassWithDynamicMemoryAllocation(string driverClassName)
		{
			var files = new FastStringBuilder();
			files.Append(CreateHeaderForCClassWithMemoryAllocators(driverClassName, StringTable.ReadString(220689)));
			files.Append(StringTable.ReadString(7436));
			files.Append(StringTable.ReadString(220694));
			files.Append(StringTable.ReadString(7436));
			files.Append(CreateCClassWithMemoryAllocators(driverClassName));
			
			// The same suffix is passed to the header above, so the header text refers to the file
			// it is written into.
			var path = CompilerConfiguration.AutoDriverDirectory + @"\" + driverClassName + StringTable.ReadString(220689);
			var success = FileSystemHelper.SafeDelete(path);
			var created = FileSystemHelper.ManagedWrite(path, files.ToString());
		}

		/// <summary>
		/// Builds the file holding the driver instance sections and the operator functions.
		/// </summary>
		private bool CreateLegacyPortionOfDtm(string driverClassName, Driver driver)
		{
			// This changes the Driver passed in, and the change stays on it after Run returns.
			driver.ToolInUse = Tool.DataAcquisitionServer;

			var files = new FastStringBuilder();
			files.Append(CreateHeaderForCClassWithMemoryAllocators(driverClassName, StringTable.ReadString(220753)));
			files.Append(StringTable.ReadString(220768));
			files.Append(driverClassName);
			files.Append(StringTable.ReadString(220689));
			files.Append(StringTable.ReadString(220789));
			files.Append(StringTable.ReadString(220800));
			files.Append(driverClassName);
			files.Append(StringTable.ReadString(220813));
			files.Append(StringTable.ReadString(216015));
			// Emits the initializers for the five memory address lists.
			files.Append(CreateDriverInstance(driver));
			files.Append(StringTable.ReadString(220858));
			files.Append(StringTable.ReadString(220800));
			files.Append(driverClassName);
			files.Append(StringTable.ReadString(220865));
			files.Append(StringTable.ReadString(216015));

			// Null means some net command operator could not be built; the method then returns
			// before SafeDelete, so a file from an earlier run stays at the path.
			var retStatement = CreateOperatorNewForResourceAddresses(driver);
			if (retStatement != null)
			{
				files.Append(CreateOperatorNewForResourceAddresses(driver));
			}
			else
			{
				return false;
			}

			files.Append(StringTable.ReadString(220858));
			files.Append(StringTable.ReadString(7436));

			var path = CompilerConfiguration.AutoDriverDirectory + @"\" + driverClassName + StringTable.ReadString(220753);
			var success = FileSystemHelper.SafeDelete(path);
			FileSystemHelper.ManagedWrite(path, files.ToString(), null);

			return true;
		}

		/// <summary>
		/// Keeps resource keys and net command keys in separate dictionaries, so a resource and a
		/// net command that share a key are not a clash. Unlike operator generation, this check
		/// covers every resource, including those not compatible with the server.
		/// </summary>
		private bool ValidateAddressingSpecification(Driver driver)
		{
			bool valid = true;

			// Avoid the whole validation step if this feature is not needed.
			if (CompilerConfiguration.IgnoreDtmKeyClashes)
			{
				return true;
			}

			var resourceKeys = new Dictionary<string, object>();
			foreach (var resourceKeyValuePair in driver.Resources)
			{
				string resourceId;
				string resourceType;
				// The first out argument receives the prefix and the second receives the code. The
				// local named resourceType therefore holds the code, which is the same string
				// CreateOperatorNewFunction puts in front of the selection code.
				GetResourceAddressingPrefixAndCode(resourceKeyValuePair.Value, out resourceId, out resourceType);
				valid &= ValidateResourceAddressingSpecification(resourceKeyValuePair.Value, resourceType, resourceKeys);
			}
			// The overlap check runs after all keys are collected, so it sees every resource key
			// at once.
			valid &= ValidateNoAddressingOverlapOfType(resourceKeys);

			var netCommandKeys = new Dictionary<string, object>();
			foreach (var netCommandKeyValuePair in driver.NetCommands)
			{
				// Net command keys use the same prefix as the command name argument in the net
				// command operator function.
				valid &= ValidateResourceAddressingSpecification(netCommandKeyValuePair.Value, StringTable.ReadString(220910), netCommandKeys);
			}
			valid &= ValidateNoAddressingOverlapOfType(netCommandKeys);

			return valid;
		}

		/// <summary>
		/// The key is the type code followed by the rewritten selection code. The first
		/// specification with a key records it; a later one with the same key is reported with that
		/// key and is not added again.
		/// </summary>
		private bool ValidateResourceAddressingSpecification(ITraceableSpecification specification, string resourceTypeCode, Dictionary<string, object> keys)
		{
			var key = resourceTypeCode + GetSelectionCodeAccess(specification);
			if (keys.ContainsKey(key))
			{
				var errorString = StringTable.ReadString(220917);
				Error error = new Error(errorString, key);
				AddNotification(error);
				return false;
			}
			keys.Add(key, null);
			return true;
		}

		/// <summary>
		/// Builds a reverse map from each group member to its whole group. A collected key only
		/// takes part when it equals a group member exactly. Example: with group {X, Y} and keys
		/// {X, Y, Z}, key X reports Y, key Y reports X, and Z is ignored, so the method returns
		/// false after two notifications for the one pair.
		/// </summary>
		private bool ValidateNoAddressingOverlapOfType(Dictionary<string,object> validKeyCollection)
		{
			bool valid = true;

			var resourceTypeCodesDictionary = new Dictionary<string, string[]>();
			foreach (var type in overlappingResourceTypeCodes)
			{
				foreach (var t in type)
				{
					resourceTypeCodesDictionary.Add(t, type);
				}
			}

			foreach (var key in validKeyCollection.Keys)
			{
				if (resourceTypeCodesDictionary.ContainsKey(key))
				{
					var resourceTypeCodes = resourceTypeCodesDictionary[key];
					foreach (var resourceTypeCode in resourceTypeCodes)
					{
						// The key itself is skipped, because every member of a group is also
						// listed under its own group.
						if (resourceTypeCode != key && validKeyCollection.ContainsKey(resourceTypeCode))
						{
							var errorString = StringTable.ReadString(220966);
							Error error = new Error(errorString, key, resourceTypeCode);
							AddNotification(error);
							valid = false;
						}
					}
				}
			}

			return valid;
		}

		/// <summary>
		/// Decides whether a specification's operator body is replaced by the exclusion fragment.
		/// It is excluded when it lacks the DataAcquisitionServer flag. It is also excluded when
		/// its existence condition, solved in a workspace built from null, gives a Long that reads
		/// as false or a Double equal to 0. A missing condition, a null result or any other value
		/// type keeps it. Example: a Double result of 0 excludes it, and 2.5 keeps it.
		/// </summary>
		private bool IsExcludedFromServer<T>(T specification) where T : IExistenceCondition, IToolCompatible
		{
			if ((specification.CompatibleWith & Tool.DataAcquisitionServer) != Tool.DataAcquisitionServer)
				return true;

			if (specification.ExistenceCondition == null)
				return false;

			var result = specification.ExistenceCondition.Solve(new EWorkspace(null));
			if (result == null)
				return false;
			var valid = false;
			if (result.DataValueType == DataValueType.Long)
				valid = !result.GetValue<bool>();
			if (result.DataValueType == DataValueType.Double)
				valid = result.GetValue<decimal>() == 0;

			return valid;
		}

		/// <summary>
		/// Uses the dictionary shared across one CreateOperatorNewForResourceAddresses call. The
		/// first resource with a given description text gets no marker, and each later one with the
		/// same text gets the fixed marker, so the order of driver.Resources decides which resource
		/// is marked. A null description is neither recorded nor marked.
		/// </summary>
		private string GetDescriptionClashMarker(ResourceSpecification resource, Dictionary<string, object> descriptions)
		{
			if (resource.Description == null)
				return string.Empty;

			var description = resource.Description.ToString();
			if (descriptions.ContainsKey(description))
				return StringTable.ReadString(221108);

			descriptions.Add(description, null);
			return string.Empty;
		}

		/// <summary>
		/// Builds one section per resource, then one per net command. A resource whose function
		/// cannot be built is left out silently, and generation goes on. A net command whose
		/// function cannot be built makes the whole method return null.
		/// </summary>
		private string CreateOperatorNewForResourceAddresses(Driver driver)
		{
			var descriptions = new Dictionary<string, object>();
			FastStringBuilder files = new FastStringBuilder();

			foreach (var resourceKeyValuePair in driver.Resources)
			{
				var resource = resourceKeyValuePair.Value;
				
				// Don't do operators for resources that are not going to work.
				if ((resource.CompatibleWith & Tool.DataAcquisitionServer) != Tool.DataAcquisitionServer)
				{
					continue;
				}

				// The marker is taken before the function is built, so the description counts as
				// seen even if building fails.
				var descriptionMarker = GetDescriptionClashMarker(resource, descriptions);
				var operatorName = StringTable.ReadString(221121) + resource.Id;
				var operatorNew = CreateOperatorNewFunction(resource, operatorName, descriptionMarker);

				if (operatorNew != null)
				{
					files.Append(StringTable.ReadString(221130));
					files.Append(operatorName);
					files.Append(StringTable.ReadString(7436));
					// An excluded resource still gets a heading with its operator name, but the
					// exclusion fragment replaces the function body.
					if (IsExcludedFromServer(resource))
					{
						files.Append(StringTable.ReadString(221155));
						files.Append(StringTable.ReadString(7436));
					}
					else
					{
						files.Append(operatorNew);
						files.Append(StringTable.ReadString(7436));
						files.Append(StringTable.ReadString(221285));
						files.Append(operatorName);
						files.Append(StringTable.ReadString(185151));
					}
				}

				files.Append(StringTable.ReadString(7436));
			}

			foreach (var netCommandKeyValuePair in driver.NetCommands)
			{
				var netCommand = netCommandKeyValuePair.Value;

				// Net commands whose resource type code equals this fixed string are skipped
				// entirely.
				if (netCommand.ResourceId.TypeCode == StringTable.ReadString(5023))
				{
					continue;
				}

				var operatorName = StringTable.ReadString(221310) + netCommand.Id;
				var operatorNew = CreateOperatorNewFunction(netCommand, driver, operatorName);

				if (operatorNew != null)
				{
					files.Append(StringTable.ReadString(221319));
					files.Append(operatorName);
					files.Append(StringTable.ReadString(7436));
					if (IsExcludedFromServer(netCommand))
					{
						files.Append(StringTable.ReadString(221155));
						files.Append(StringTable.ReadString(7436));
					}
					else
					{
						files.Append(operatorNew);
						files.Append(StringTable.ReadString(7436));
						files.Append(StringTable.ReadString(221285));
						files.Append(operatorName);
						files.Append(StringTable.ReadString(185151));
					}
				}
				else
				{
					return null;
				}
			}
			return files.ToString();
		}

		/// <summary>
		/// Produces the initializers for five address lists in a fixed order: detection addresses,
		/// then the RO, RC, RD and RI resources. The per-type field names use the same StringTable
		/// entries as the prefixes in resourceAddressingCodes, so a type's list field and the
		/// prefix its operators pass are identical text.
		/// </summary>
		string CreateDriverInstance(Driver driver)
		{
			FastStringBuilder files = new FastStringBuilder();

			var anagrapgicsFields = new Pair<string, MemoryAddressList>[]
					{
						new Pair<string, MemoryAddressList>(StringTable.ReadString(221342), CreateResourceAddressesFromDriver(driver)),
						new Pair<string, MemoryAddressList>(StringTable.ReadString(221395), CreateResourceAddressesFromDriver(driver, ResourceType.RO)),
						new Pair<string, MemoryAddressList>(StringTable.ReadString(221426), CreateResourceAddressesFromDriver(driver, ResourceType.RC)),
						new Pair<string, MemoryAddressList>(StringTable.ReadString(221471), CreateResourceAddressesFromDriver(driver, ResourceType.RD)),
						new Pair<string, MemoryAddressList>(StringTable.ReadString(221502), CreateResourceAddressesFromDriver(driver, ResourceType.RI)),
					};
			foreach (var fieldPair in anagrapgicsFields)
			{
				string createdSection = CreateResourceAddressInitializers(fieldPair.FirstItem, fieldPair.SecondItem);
				files.Append(createdSection);
			}

			return files.ToString();
		}

		/// <summary>
		/// The template receives the class name, the file suffix and DateTime.Now as format
		/// arguments 0, 1 and 2, so every regeneration gives different file contents even when the
		/// driver is unchanged.
		/// </summary>
		private string CreateHeaderForCClassWithMemoryAllocators(string driverClassName, string fileSuffix)
		{
			var header = StringTable.ReadString(221531);
			header = string.Format(header, driverClassName, fileSuffix, DateTime.Now);
			return header;
		}

		/// <summary>
		/// Inserts the class name between fixed fragments four times to form the allocator class
		/// body.
		/// </summary>
		private string CreateCClassWithMemoryAllocators(string driverClassName)
		{
			FastStringBuilder files = new FastStringBuilder();
			files.Append(StringTable.ReadString(222759));
			files.Append(driverClassName);
			files.Append(StringTable.ReadString(222790));
			files.Append(StringTable.ReadString(222799));
			files.Append(driverClassName);
			files.Append(StringTable.ReadString(222790));
			files.Append(StringTable.ReadString(7436));
			files.Append(StringTable.ReadString(222820));
			files.Append(driverClassName);
			files.Append(StringTable.ReadString(222833));
			files.Append(driverClassName);
			files.Append(StringTable.ReadString(222918));
			return files.ToString();
		}

		/// <summary>
		/// Declares each address as an object named after the field plus its position, then emits a
		/// line that attaches it to the field. Example: a field F with three addresses gives
		/// objects F0, F1 and F2, in list order.
		/// </summary>
		private string CreateResourceAddressInitializers(string fieldName, MemoryAddressList addressList)
		{
			FastStringBuilder files = new FastStringBuilder();
			files.Append(StringTable.ReadString(224604));
			files.Append(fieldName);
			files.Append(StringTable.ReadString(7436));

			int index = 0;
			foreach (var address in addressList)
			{
				var localName = fieldName + index;
				var createdAddress = CreateObject(address, localName);
				files.Append(createdAddress);
				files.Append(StringTable.ReadString(224631));
				files.Append(fieldName);
				files.Append(StringTable.ReadString(3949));
				files.Append(localName);
				files.Append(StringTable.ReadString(185151));
				index++;
			}

			return files.ToString();
		}

		/// <summary>
		/// Collects the driver's detection addresses and packs them for reading, within the
		/// driver's receive and transmit buffer sizes.
		/// </summary>
		private MemoryAddressList CreateResourceAddressesFromDriver(Driver driver)
		{
			var addresses = new MemoryAddressCollection();

			driver.GetResourceDetectionAddresses(addresses);

			var packedList = addresses.GetPackedAddresses(OperationType.Read, driver.Anagraphics.RxBufferSize.Value, driver.Anagraphics.TxBufferSize.Value, false);
			return packedList;
		}

		/// <summary>
		/// Gathers addresses only from resources of the given type, whatever their server
		/// compatibility, and packs them the same way as the detection list.
		/// </summary>
		private MemoryAddressList CreateResourceAddressesFromDriver(Driver driver, ResourceType resourceType)
		{
			var addresses = new MemoryAddressCollection();

			foreach (var resourceKeyValuePair in driver.Resources)
			{
				var resource = resourceKeyValuePair.Value;
				if (resource.ResourceType == resourceType)
				{
					resource.AddResourceAddresses(addresses);
				}
			}

			var packedList = addresses.GetPackedAddresses(OperationType.Read, driver.Anagraphics.RxBufferSize.Value, driver.Anagraphics.TxBufferSize.Value, false);
			return packedList;
		}

		/// <summary>
		/// Builds the operator function for one resource. The argument list is the prefix, then the
		/// code, then five optional objects in fixed order: existence, value evaluation,
		/// measurement unit, multiplicator and value access coordinates. A null object becomes a
		/// placeholder argument. A present object is declared before the call under the name
		/// operatorName, separator, slot name. Example: a resource with only an existence condition
		/// gets seven arguments, four of them placeholders.
		/// </summary>
		private static string CreateOperatorNewFunction(ResourceSpecification resource, string operatorName, string nameSuffix)
		{
			FastStringBuilder files = new FastStringBuilder();
			List<string> parameters = new List<string>();

			string resourceType;
			string resourceCode;
			GetResourceAddressingPrefixAndCode(resource, out resourceType, out resourceCode);
			parameters.Add(resourceType);
			// The code argument is the type code, then the rewritten selection code, then the
			// description marker. Without the marker, two resources with the same description
			// would produce identical text.
			resourceCode = resourceCode + GetSelectionCodeAccess(resource) + nameSuffix;
			parameters.Add(resourceCode);

			ECondition multiplicatorCondition = null;
			// Only numeric resources carry a multiplicator condition; the slot is a placeholder
			// for all others.
			var numericResource = resource as NumericResourceSpecification;
			if (numericResource != null)
			{
				multiplicatorCondition = numericResource.MultiplicatorCondition;
			}

			Pair<string, object>[] parameterAssignments = new[] 
				{
					new Pair<string, object>(StringTable.ReadString(224654), resource.ExistenceCondition), 
					new Pair<string, object>(StringTable.ReadString(224661), resource.ValueEvaluationCondition), 
					new Pair<string, object>(StringTable.ReadString(224668), resource.MeasurementUnitCondition), 
					new Pair<string, object>(StringTable.ReadString(224675), multiplicatorCondition), 
					new Pair<string, object>(StringTable.ReadString(224682), resource.ValueAccessCoordinates), 
				};

			foreach (var parameter in parameterAssignments)
			{
				if (parameter.SecondItem == null)
				{
					parameters.Add(StringTable.ReadString(224689));
				}
				else
				{
					var parameterName = operatorName + StringTable.ReadString(22835) + parameter.FirstItem;
					string createdParameter = null;
					var condition = parameter.SecondItem as ECondition;
					if (condition != null)
					{
						createdParameter = CreateCondition(condition, parameterName);
					}
					else
					{
						createdParameter = CreateObject(parameter.SecondItem, parameterName);
					}
					// This method is static and sends no notification, so a condition or object
					// that cannot be built just makes the resource's function null.
					if (createdParameter == null)
					{
						return null;
					}
					files.Append(createdParameter);
					parameters.Add(parameterName);
				}
			}

			files.Append(StringTable.ReadString(224698));
			files.Append(operatorName);
			files.Append(StringTable.ReadString(224725));
			var isFirstParameter = true;
			foreach (var parameter in parameters)
			{
				if (isFirstParameter)
				{
					isFirstParameter = false;
				}
				else
				{
					files.Append(StringTable.ReadString(3949));
				}
				files.Append(parameter);
			}
			files.Append(StringTable.ReadString(185151));
			return files.ToString();
		}

		/// <summary>
		/// Builds the operator function for a net command with exactly three arguments: the command
		/// name, the existence condition name or a placeholder, and the name of the object built
		/// from the command sequence. The helper declarations are emitted before the call. A
		/// failure in either helper returns null, which aborts all operator generation.
		/// </summary>
		private string CreateOperatorNewFunction(NetCommandSpecification specification, Driver driver, string name)
		{
			FastStringBuilder files = new FastStringBuilder();
			FastStringBuilder parameters = new FastStringBuilder();

			// Uses the same prefix and selection code as the net command key in
			// ValidateAddressingSpecification.
			var commandName = StringTable.ReadString(220910) + GetSelectionCodeAccess(specification);
			parameters.Append(commandName);
			parameters.Append(StringTable.ReadString(3949));

			var conditionName = name + StringTable.ReadString(224764);
			var serverCondition = specification.ExistenceCondition;
			if (serverCondition == null)
			{
				parameters.Append(StringTable.ReadString(224689));
			}
			else
			{
				var serverParams = CreateCondition(serverCondition, conditionName);
				if (serverParams == null)
				{
					return null;
				}
				files.AppendLine(serverParams);
				parameters.Append(conditionName);
			}
			parameters.Append(StringTable.ReadString(3949));

			conditionName = name + StringTable.ReadString(224773);
			var creator = CreateExtraParameters(driver, specification.CommandsSequence, conditionName);
			if (creator == null)
			{
				return null;
			}
			files.AppendLine(creator);
			parameters.Append(conditionName);

			var result = StringTable.ReadString(224698) + name + StringTable.ReadString(224725) + parameters.ToString() + StringTable.ReadString(215153);
			files.AppendLine(result);

			return files.ToString();
		}

		/// <summary>
		/// Takes the text of the resource id and replaces two substrings. Validation keys and
		/// generated code both call this method, so they always use the same rewritten text.
		/// </summary>
		private static string GetSelectionCodeAccess(ITraceableSpecification specification)
		{
			var selectionCode = specification.ResourceId.ResourceId.ToString();
			selectionCode = selectionCode.Replace(StringTable.ReadString(4496), StringTable.ReadString(22835));
			selectionCode = selectionCode.Replace(StringTable.ReadString(185165), StringTable.ReadString(224782));
			return selectionCode;
		}

		/// <summary>
		/// Linear search that stops at the first entry for the resource type; an unmatched type
		/// leaves both outputs empty.
		/// </summary>
		static void GetResourceAddressingPrefixAndCode(ResourceSpecification specification, out string resourceType, out string resourceCode)
		{
			resourceType = string.Empty;
			resourceCode = string.Empty;

			foreach (var code in resourceAddressingCodes)
			{
				if (code.FirstItem == specification.ResourceType)
				{
					resourceType = code.SecondItem;
					resourceCode = code.ThirdItem;
					break;
				}
			}
		}

		/// <summary>
		/// Declares each RPN item of the expression in order as name, separator, index, and
		/// collects one line per item that adds it to the condition. The collected lines go after
		/// all item objects, so every object is declared before it is used. An empty expression
		/// gives just the condition declaration, and any item without a provider makes the whole
		/// result null.
		/// </summary>
		private static string CreateCondition(ECondition specification, string name)
		{
			FastStringBuilder files = new FastStringBuilder();
			FastStringBuilder objects = new FastStringBuilder();

			files.Append(StringTable.ReadString(224787) + name + StringTable.ReadString(224818));
			int count = 0;
			foreach (var rpnItem in specification.Expression)
			{
				var localName = name + StringTable.ReadString(22835) + count;
				var createdName = CreateObject(rpnItem, localName);
				if (createdName == null)
				{
					return null;
				}
				objects.Append(createdName);

				// Lines for adding items are gathered separately and appended only after the loop.
				files.Append(name + StringTable.ReadString(224869) + localName + StringTable.ReadString(185151));

				count++;
			}
			objects.Append(files.ToString());

			return objects.ToString();
		}

		/// <summary>
		/// Turns a command sequence into write-value objects. The first object declared becomes the
		/// head (declaredCondition), and every later object is linked to it at the end. Each
		/// command must be a write operation without an access condition and with a value
		/// computable from an empty argument collection; otherwise an Error is reported and the
		/// result is null. An empty sequence gives an empty string, which callers accept as
		/// success.
		/// </summary>
		private string CreateExtraParameters(Driver driver, List<string> commandSequence, string name)
		{
			FastStringBuilder files = new FastStringBuilder();
			List<string> localNames = new List<string>();
			string declaredCondition = null;

			var count = 0;

			foreach (var commandName in commandSequence)
			{
				files.Append(StringTable.ReadString(224890) + commandName + StringTable.ReadString(224903));

				// Until the head is declared, names are the bare name; after that, each command's
				// index is appended. Example with [A, B] and no skippable readback: A declares the
				// head as the bare name and its value as name plus value suffix, while B uses
				// name, separator, 1 with readback and value suffixes, and both are linked to the
				// head.
				var localName = name;
				if (declaredCondition != null)
				{
					localName = localName + StringTable.ReadString(22835) + count;
				}
				count++;
				if (driver.WriteOperations.ContainsKey(commandName))
				{
					var writeOperation = driver.WriteOperations[commandName];
					if (writeOperation.AccessCondition != null)
					{
						var message = StringTable.ReadString(224944);
						Error error = new Error(message, commandName);
						AddNotification(error);
						return null;
					}
					// The value is computed with a null first argument and an empty argument list,
					// so only values that do not depend on runtime arguments can be generated.
					var dataValue = writeOperation.GetDataValue(null, new NetCommandArgumentCollection(null, new List<WriteArgumentSpecification>()));
					if (dataValue == null)
					{
						var message = StringTable.ReadString(225051);
						Error error = new Error(message, commandName);
						AddNotification(error);
						return null;
					}

					var localReadBackName = localName + StringTable.ReadString(225176);
					// The readback coordinates object is always declared, because the value object
					// below refers to it even when the readback itself is skipped.
					var createdReadback = CreateObject(writeOperation.ValueAccessCoordinates, localReadBackName);
					files.AppendLine(createdReadback);
					// When readback can be skipped, no readback object is declared, and the value
					// object may become the head.
					if (!writeOperation.ValueAccessCoordinates.CanISkipReadback)
					{
						var readbackDeclaration = localName;
						if (declaredCondition != null)
						{
							readbackDeclaration += StringTable.ReadString(225191);
						}
						var readbackObjectDeclaration = StringTable.ReadString(225200) + readbackDeclaration + StringTable.ReadString(225237) + localReadBackName + StringTable.ReadString(215153);
						files.AppendLine(readbackObjectDeclaration);
						if (declaredCondition == null)
						{
							declaredCondition = readbackDeclaration; 
						}
						else
						{
							localNames.Add(readbackDeclaration); 
						}
					}

					var localValueName = localName;
					if (declaredCondition != null)
					{
						localValueName += StringTable.ReadString(225286);
					}

					var valueObjectDeclaration = StringTable.ReadString(225295) + localValueName + StringTable.ReadString(225326) + dataValue.ToString() + StringTable.ReadString(3949) + localReadBackName + StringTable.ReadString(215153);
					files.AppendLine(valueObjectDeclaration);

					if (declaredCondition == null)
					{
						declaredCondition = localValueName;
					}
					else
					{
						localNames.Add(localValueName);
					}
				}
				else
				{
					var message = StringTable.ReadString(4598);
					Error error = new Error(message, commandName);
					AddNotification(error);
					return null;
				}
			}

			// Links every collected object to the head, in declaration order.
			foreach (var localConditionName in localNames)
			{
				files.AppendLine(declaredCondition + StringTable.ReadString(225369) + localConditionName + StringTable.ReadString(215153));
			}

			return files.ToString();
		}

		/// <summary>
		/// Declares one object for any value that has a provider. Each parameter with an object
		/// value is declared first, recursively, under the name name, separator, parameter label,
		/// and that name is used as the argument. A parameter without an object passes its label
		/// text as a literal argument. Dependencies therefore always come before the objects that
		/// use them. A missing provider or a failed nested declaration returns null.
		/// </summary>
		private static string CreateObject(object forObject, string name)
		{
			var provider = GetConstructorProvider(forObject);
			if (provider == null)
			{
				return null;
			}

			string typeName;
			List<Pair<string, object>> parameters;
			if (!provider.GetConstructor(forObject, out typeName, out parameters))
			{
				return null;
			}

			FastStringBuilder files = new FastStringBuilder();
			FastStringBuilder arguments = new FastStringBuilder();
			var isFirstParameter = true;
			foreach (var parameter in parameters)
			{
				if (isFirstParameter)
				{
					isFirstParameter = false;
				}
				else
				{
					arguments.Append(StringTable.ReadString(3949));
				}

				if (parameter.SecondItem != null)
				{
					var parameterName = name + StringTable.ReadString(22835) + parameter.FirstItem;
					arguments.Append(parameterName);
					var createdParameter = CreateObject(parameter.SecondItem, parameterName);
					if (createdParameter == null)
					{
						return null;
					}
					files.Append(createdParameter);
				}
				else
				{
					arguments.Append(parameter.FirstItem);
				}
			}

			files.Append(typeName);
			// Array providers, which are the value collections, use a declaration with an
			// initializer list; all other types get a named object built from the type name and
			// the argument list.
			if (provider.Type.IsArray)
			{
				files.Append(StringTable.ReadString(3897));
				files.Append(name);
				files.Append(StringTable.ReadString(225390));
				files.Append(arguments.ToString());
			}
			else
			{
				files.Append(StringTable.ReadString(225401));
				files.Append(name);
				files.Append(StringTable.ReadString(225406));
				files.Append(StringTable.ReadString(225413));
				files.Append(typeName);
				files.Append(StringTable.ReadString(4514));
				files.Append(arguments.ToString());
				files.Append(StringTable.ReadString(4190));
			}
			files.Append(StringTable.ReadString(225422));
			return files.ToString();
		}

		/// <summary>
		/// Returns the first provider in table order whose MatchesType accepts the object, or null
		/// when none does.
		/// </summary>
		private static LegacyConstructorProviderCore GetConstructorProvider(object forObject)
		{
			foreach (var provider in constructorProviders)
			{
				if (provider.MatchesType(forObject))
				{
					return provider;
				}
			}
			return null;
		}

		/// <summary>
		/// The access coordinates are passed as an object, so CreateObject declares them as a
		/// nested object before the operator.
		/// </summary>
		private static void GetRpnOperatorAccessCoordinatesConstructor(RpnOperatorAccessCoordinates forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225429);
			var parameterAccessCoordinates = new Pair<string, object>(StringTable.ReadString(225486), forObject.AccessCoordinates);
			parameters.Add(parameterAccessCoordinates);
		}

		/// <summary>
		/// Produces only a type name, so the declaration has an empty argument list; the other
		/// operator getters without parameters work the same way.
		/// </summary>
		private static void GetRpnOperatorAndConstructor(RpnOperatorAnd forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225521);
		}

		/// <summary>
		/// Arguments are the default value, the key array, the value array and the key count, in
		/// that order. The default value is formatted with the invariant culture, so the decimal
		/// separator does not depend on the machine's locale. Example: four keys give a size
		/// argument of "4".
		/// </summary>
		private static void GetRpnOperatorLookUpConstructor(RpnOperatorLookUp forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225550);
			var defaultValue = forObject.DefaultValue.GetValue<decimal>();
			var parameterDefValue = new Pair<string, object>(defaultValue.ToString(CultureInfo.InvariantCulture), null);
			var parameterLookUpKeys = new Pair<string, object>(StringTable.ReadString(225585), forObject.LookUpKeys);
			var parameterLookUpValues = new Pair<string, object>(StringTable.ReadString(225594), forObject.LookUpValues);
			var parameterLookUpSize = new Pair<string, object>(forObject.LookUpKeys.Length.ToString(), null);
			parameters.Add(parameterDefValue);
			parameters.Add(parameterLookUpKeys);
			parameters.Add(parameterLookUpValues);
			parameters.Add(parameterLookUpSize);
		}

		/// <summary>
		/// Places each value's ToString text between an opening and a closing fragment, with a
		/// separator between values; an empty array gives only the two fragments.
		/// </summary>
		private static string GetValueListString<T>(T[] values) where T : DataValue
		{
			var valueListString = StringTable.ReadString(19768);
			var isFirstValue = true;
			foreach (T value in values)
			{
				if (isFirstValue)
				{
					isFirstValue = false;
				}
				else
				{
					valueListString += StringTable.ReadString(3949);
				}
				valueListString += value.ToString();
			}
			valueListString += StringTable.ReadString(3946);

			return valueListString;
		}

		private static void GetRpnOperatorNotConstructor(RpnOperatorNot forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225607);
		}

		private static void GetRpnOperatorOrConstructor(RpnOperatorOr forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225636);
		}

		private static void GetRpnOperatorEqualsConstructor(RpnOperatorEquals forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225663);
		}

		private static void GetRpnOperatorAdditionConstructor(RpnOperatorAddition forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225698);
		}

		private static void GetRpnOperatorDivisionConstructor(RpnOperatorDivision forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225737);
		}

		private static void GetRpnOperatorMultiplicationConstructor(RpnOperatorMultiplication forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225776);
		}

		private static void GetRpnOperatorSubtractionConstructor(RpnOperatorSubtraction forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225827);
		}

		/// <summary>
		/// The value is read as a decimal and formatted with the invariant culture; the second
		/// argument is always the same fixed fragment, whatever the value's own DataValueType.
		/// </summary>
		private static void GetRpnValueConstructor(RpnValue forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225872);
			var parameterValue = new Pair<string, object>(forObject.DataValue.GetValue<decimal>().ToString(CultureInfo.InvariantCulture), null);
			var parameterDataType = new Pair<string, object>(StringTable.ReadString(24984), null);
			parameters.Add(parameterValue);
			parameters.Add(parameterDataType);
		}

		/// <summary>
		/// The argument order is the memory address object, endianness, signedness, start bit and
		/// bit count. Each flag picks one of two fixed fragments: the one used elsewhere as the
		/// default when the flag is false, and a second one when it is true.
		/// </summary>
		private static void GetAccessCoordinatesConstructor(AccessCoordinates forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225889);
			var parameterAddress = new Pair<string, object>(StringTable.ReadString(2516), forObject.MemoryAddress);

			var endianness = StringTable.ReadString(24984);
			if (forObject.IsLittleEndian)
			{
				endianness = StringTable.ReadString(8087);
			}
			var parameterLsbOrMlb = new Pair<string, object>(endianness, null);

			var signedness = StringTable.ReadString(24984);
			if (forObject.IsSigned)
			{
				signedness = StringTable.ReadString(8087);
			}
			var parameterSignedOrUnsigned = new Pair<string, object>(signedness, null);
			var parameterStartBit = new Pair<string, object>(forObject.StartBit.ToString(), null);
			var parameterBitCount = new Pair<string, object>(forObject.BitCount.ToString(), null);
			parameters.Add(parameterAddress);
			parameters.Add(parameterLsbOrMlb);
			parameters.Add(parameterSignedOrUnsigned);
			parameters.Add(parameterStartBit);
			parameters.Add(parameterBitCount);
		}

		/// <summary>
		/// A PhysicalAddress that is not a RegisterAddress makes these casts throw
		/// InvalidCastException, and Run turns that into its generic error.
		/// </summary>
		private static void GetPhysicalAddressConstructor(PhysicalAddress forObject, out string typeName, List<Pair<string, object>> parameters)
		{
			typeName = StringTable.ReadString(225930);
			var parameterAddress = new Pair<string, object>(((RegisterAddress)forObject).StartAddress.ToString(), null);
			var parameterNumberOfRegisters = new Pair<string, object>(((RegisterAddress)forObject).NumberOfRegisters.ToString(), null);
			parameters.Add(parameterAddress);
			parameters.Add(parameterNumberOfRegisters);
		}

		/// <summary>
		/// The whole array becomes one literal argument built by GetValueListString, so no nested
		/// objects are declared for its elements.
		/// </summary>
		private static void GetValueCollectionConstructor<T>(T[] forObject, out string typeName, List<Pair<string, object>> parameters) where T : DataValue
		{
			typeName = StringTable.ReadString(225967);
			var parameterValues = new Pair<string, object>(GetValueListString<T>(forObject), null);
			parameters.Add(parameterValues);
		}
	}
}
