namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    using Ixvoto.DataAcquisition.Common;
    using Ixvoto.DataAcquisition.Engine.DataModels;
    using Ixvoto.DataAcquisition.Engine.Proxies;

    /// <summary>
    /// defines an element able to add its memory addresses to a collection
    /// </summary>
    public interface IAddressAdder
    {
        /// <summary>
        /// Adds to the collection passed in.
        /// </summary>
        void AddAddresses(MemoryAddressCollection addresses);
    }

    /// <summary>
    /// defines the properties common to the data models
    /// </summary>
    public interface IDataModelCommonProperties
    {
        uint Id { get; set; }

        string Label { get; set; }
    }

    /// <summary>
    /// defines an element linked to the dictionary
    /// </summary>
    public interface IDictionaryLinked
    {
        bool SkipDictionaryLinking { get; }
    }

    /// <summary>
    /// defines the tool an element is compatible with
    /// </summary>
    public interface IToolCompatible
    {
        Tool CompatibleWith { get; set; }
    }

    /// <summary>
    /// defines a specification identified by a resource id
    /// </summary>
    public interface ITraceableSpecification : IDictionaryLinked
    {
        ResourceIdProxy ResourceId { get; set; }
    }

    /// <summary>
    /// defines a specification having a translatable description
    /// </summary>
    public interface ITranslatableSpecification : IDictionaryLinked
    {
        DictionaryEntry Description { get; set; }
    }

    /// <summary>
    /// defines the accessors for the value access coordinates
    /// </summary>
    public interface IValueAccessCoordinatesProperty
    {
        AccessCoordinates ValueAccessCoordinates { get; set; }
    }

    /// <summary>
    /// defines a lookup between values and dictionary entries
    /// </summary>
    public interface IValueLookup
    {
        /// <summary>
        /// formatFixer may be null.
        /// </summary>
        DataValue GetEmptyDataValue(sbyte? formatFixer);

        SerializableDictionary<DataValue, DictionaryEntry> ValueLookup { get; set; }
    }
}
