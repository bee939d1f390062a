namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
	using System;
	using System.Collections.Generic;
	using Ixvoto.Common;
	using Ixvoto.DataAcquisition.Common;
	using Ixvoto.DataAcquisition.Engine.Binarization;
	using Ixvoto.DataAcquisition.Engine.Drivers;
	
	/// <summary>
	/// Provides legacy construction data of specified type.
	/// </summary>
	/// <typeparam name="T">The type managed by this provider.</typeparam>
	public class LegacyConstructorProvider<T> : LegacyConstructorProviderCore where T : class
	{
		/// <summary>
		/// Fills in the constructor signature and the decoration arguments for an instance of T.
		/// </summary>
		private ConstructorGetter<T> getter;
		
		/// <summary>
		/// Create a new <see cref="LegacyConstructorProvider{T}"/> object.
		/// </summary>
		/// <param name="constructorGetter">The constructor getter of the class to be managed.</param>
		public LegacyConstructorProvider(ConstructorGetter<T> constructorGetter)
		{
			getter = constructorGetter;
		}

		/// <summary>
		/// Check whether the specified object is of type T or not.
		/// </summary>
		/// <param name="obj">The object to be tested.</param>
		/// <returns>True if the object is of type T.</returns>
		protected override bool SpecializedMatchesType(object obj)
		{
			// Uses an "as" cast, so instances of types derived from T also match, and null never
			// matches.
			T loc = obj as T;
			return loc!=null;
		}
		
		/// <summary>
		/// Given an object with type T, retrieve's its ctor signature and decoration arguments.
		/// </summary>
		/// <param name="obj">The object to be decoded, its type should equal to T.</param>
		/// <param name="ctorSignature">On return it will contain the ctor signature required by compiler</param>
		/// <param name="args">On return it will contain the arguments used as decoration</param>
		/// <returns>True if the object is of type T</returns>
		public override bool GetConstructor(object obj, out string ctorSignature, out List<Pair<string, object>> args)
		{
			// The args list is created here before the getter fills it, so on success args is
			// never null. On a type mismatch both outputs are null and the method returns false.
			T loc = obj as T;
			if(loc!=null)
			{
				args = new List<Pair<string,object>>();
				getter(loc, out ctorSignature, args);
				return true;
			}
			else
			{
				args = null;
				ctorSignature = null;
				return false;
			}
		}
		
		/// <summary>
		/// The type managed by this provider.
		/// </summary>
		public override Type Type
		{
			get { return typeof(T); }
		}
	}
}
