namespace Ixvoto.DataAcquisition.DriverGenerator.GUI
{
	using System;
	using System.Reflection;
	using System.Xml.Serialization;

	/// <summary>
	/// One public option: its id, its description, its value and the configuration property it sets.
	/// </summary>
	[Serializable]
	public class OptionItem
	{
		private int id;
		private string description;
		private object optionValue;
		[NonSerialized]
		private PropertyInfo linkedProperty;

		/// <summary>
		/// Create an <see cref="OptionItem"/>.
		/// </summary>
		public OptionItem()
		{
		}

		/// <summary>
		/// Get or set the option id.
		/// </summary>
		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Get or set the option description.
		/// </summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Get or set the option value.
		/// </summary>
		public object Value
		{
			get { return optionValue; }
			set { optionValue = value; }
		}

		/// <summary>
		/// Get or set the configuration property the option is bound to; it is not part of the XML form.
		/// </summary>
		[XmlIgnore]
		public PropertyInfo LinkedProperty
		{
			get { return linkedProperty; }
			set { linkedProperty = value; }
		}
	}
}
