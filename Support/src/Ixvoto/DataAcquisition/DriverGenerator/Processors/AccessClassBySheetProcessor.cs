/*
 * For one identity code, reads each driver parameter's access class from the permissions sheet and
 * stores it in that parameter's AccessClasses array. The value goes at the position the driver
 * gives to the code. The column name is the code's numeric value plus a suffix chosen by the
 * driver's network protocol, and the row is the parameter id. The first bad cell or unknown code
 * adds an Error notification and ends the run with false. Parameters handled before that point
 * keep the values already written.
 */
using System;
using Ixvoto.Common;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.GUI;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors;

public class AccessClassBySheetProcessor : IdentityCodeIteratorProcessor
{
	private const string SuffixU = "_U";

	private const string SuffixM = "_M";

	public AccessClassBySheetProcessor()
	{
	}

	protected override bool RunSingleIdentityCode(IdentityCode modelCode, ExcelSheet sheet, Driver driver)
	{
		// Cells are not read when IgnoreParamsPermissions is set; the step then succeeds
		// without touching the driver.
		if (CompilerConfiguration.IgnoreParamsPermissions)
		{
			return true;
		}
		SerializableDictionary<uint, ParameterSpecification> parameters = driver.Parameters;
		string columnName = modelCode.AsUInt32.Value.ToString();
		NetworkProtocol networkProtocol = driver.Anagraphics.NetworkProtocol;
		// Only EngineeringToolkit and Modbus drivers are supported; any other protocol throws
		// before any parameter is read.
		switch (networkProtocol)
		{
		default:
			throw new Exception(StringTable.ReadString(226116));
		case NetworkProtocol.EngineeringToolkit:
			columnName += StringTable.ReadString(226106);
			break;
		case NetworkProtocol.Modbus:
			columnName += StringTable.ReadString(226111);
			break;
		}
		foreach (uint key in parameters.Keys)
		{
			ParameterSpecification parameterSpecification = parameters[key];
			string element = sheet.GetElement(columnName, parameterSpecification.Id.ToString());
			int? accessClass = StringConversions.ToInt32(element);
			Error error = null;
			int codeIndex = 0;
			// Accepts only whole numbers from 0 to 255; a missing or non-numeric cell also fails.
			if (element == null || !accessClass.HasValue || accessClass.Value > 255 || accessClass.Value < 0)
			{
				error = new Error(StringTable.ReadString(226195));
			}
			else
			{
				int? identityCodeIndex = driver.GetIdentityCodeIndex(modelCode);
				if (identityCodeIndex.HasValue)
				{
					codeIndex = identityCodeIndex.Value;
				}
				else
				{
					error = new Error(StringTable.ReadString(4598), modelCode.ToString());
				}
			}
			if (error != null)
			{
				error.SheetName = sheet.SheetName;
				error.ColumnName = columnName;
				error.RowName = parameterSpecification.Id.ToString();
				AddNotification(error);
				return false;
			}
			// Grows the array to reach codeIndex, filling the new slots with -1. For example, with
			// length 2 and codeIndex 4, a five-slot array keeps entries 0 and 1, leaves 2 and 3 at
			// -1, and slot 4 is then set.
			if (codeIndex >= parameterSpecification.AccessClasses.Length)
			{
				int[] extendedClasses = new int[codeIndex + 1];
				for (int i = 0; i < extendedClasses.Length; i++)
				{
					extendedClasses[i] = -1;
				}
				Array.Copy(parameterSpecification.AccessClasses, extendedClasses, parameterSpecification.AccessClasses.Length);
				parameterSpecification.AccessClasses = extendedClasses;
			}
			parameterSpecification.AccessClasses[codeIndex] = accessClass.Value;
		}
		return true;
	}

	protected override string IndexColumn
	{
		get
		{
			return StringTable.ReadString(1976);
		}
	}

	protected override string SheetName
	{
		get
		{
			return P0435Translator.GetSheet(P0435Functions.SHEET_4_PARAM_PERMISSION, P0435Version);
		}
	}
}
