/*
 * Lets processors for different RVDItemSpecification subclasses be handled through the non-generic
 * SpecProcessorBase, which keeps the items sheet name and declares creation and validation of a
 * spec. TypedSpecProcessor fixes the subclass as its type parameter, creates instances through the
 * new() constraint and keeps the SpecProcessor it was given.
 */
using System.Collections.Generic;

using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.DriverGenerator.Processors;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Support
{
    //This Abstract base class is needed so that generics can be tracked and saved in a List of non generic type.
    internal abstract class SpecProcessorBase
    {
        public abstract RVDItemSpecification CreateSpec();
        public abstract Error ValidateSpec(ExcelSheet itemsSheet, string itemIdString, RVDItemSpecification item);
        private string _itemsSheetName;
        public SpecProcessorBase(string itemsSheetName)
        {
            _itemsSheetName = itemsSheetName;
        }
        public string Name { get { return _itemsSheetName; } }
    }

    internal partial class TypedSpecProcessor<RVDItemSpecificationSubClass> : SpecProcessorBase where RVDItemSpecificationSubClass : RVDItemSpecification, new()
    {
        private SpecProcessor<RVDItemSpecificationSubClass> _actorObject;
        public TypedSpecProcessor(string itemsSheetName, SpecProcessor<RVDItemSpecificationSubClass> actorObject)
            : base(itemsSheetName)
        {
            _actorObject = actorObject;
        }
        /// <summary>
        /// Each call returns a new default-constructed object, typed as the base class.
        /// </summary>
        public override RVDItemSpecification CreateSpec()
        {
            return new RVDItemSpecificationSubClass();
        }
    }
}
