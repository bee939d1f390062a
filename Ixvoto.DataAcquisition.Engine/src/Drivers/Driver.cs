using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using BinaryConversion;
using Ixvoto.Constants;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Engine.Binarization;
using Ixvoto.DataAcquisition.Engine.DataModels;

namespace Ixvoto.DataAcquisition.Engine.Drivers
{
    /// <summary>
    /// A device driver: its anagraphics and the bodies describing resources, parameters, network
    /// commands and remote displays. A driver file holds each part archived on its own, so that a
    /// driver can be loaded part by part (the anagraphics first, the rest when needed):
    /// for each part, its DriverParts flag and its length (four bytes each, least significant
    /// first), then the archived part.
    /// </summary>
    [Serializable]
    [ArchiveType(20000)]
    public partial class Driver
    {
        private static readonly DriverParts[] PART_ORDER = new DriverParts[]
        {
            DriverParts.Anagraphics, DriverParts.AutoAcquisitionBody, DriverParts.ParametersBody,
            DriverParts.RVD, DriverParts.Auxiliary, DriverParts.RVDImages
        };

        private string _fileName;

        public Driver()
        {
            ToolInUse = Tool.All;
        }

        #region Parts
        public Anagraphics Anagraphics { get; set; }

        public AutoAcquisitionBody AutoAcquisitionBody { get; set; }

        public ParametersBody ParametersBody { get; set; }

        public RVDBody RVDBody { get; set; }

        public AuxiliaryBody AuxiliaryBody { get; set; }

        public RVDImagesBody RVDImagesBody { get; set; }

        /// <summary>
        /// The parts loaded so far.
        /// </summary>
        [XmlIgnore]
        public DriverParts LoadedParts { get; set; }

        [XmlIgnore]
        public bool IsAnagraphicsLoaded
        {
            get { return (LoadedParts & DriverParts.Anagraphics) == DriverParts.Anagraphics && Anagraphics != null; }
        }

        [XmlIgnore]
        public bool IsParametersBodyLoaded
        {
            get { return (LoadedParts & DriverParts.ParametersBody) == DriverParts.ParametersBody && ParametersBody != null; }
        }

        /// <summary>
        /// The tool the driver serves: only the specifications compatible with it are used.
        /// </summary>
        [XmlIgnore]
        public Tool ToolInUse { get; set; }

        /// <summary>
        /// True while a device of an interface uses the driver.
        /// </summary>
        [XmlIgnore]
        public bool IsItInUse { get; set; }

        internal virtual DriverInfo DriverInfo
        {
            get { return DriverInfo.DriverFound; }
        }
        #endregion

        #region Loading and saving
        /// <summary>
        /// Loads the given parts from the driver file; false when the file can't be read or a
        /// requested part is missing or damaged.
        /// </summary>
        public bool LoadBinaryDriverParts(string fileName, DriverParts parts)
        {
            Dictionary<DriverParts, byte[]> archivedParts;
            try
            {
                archivedParts = ReadParts(File.ReadAllBytes(fileName));
            }
            catch (Exception exception)
            {
                EngineLog.AddMessage(EngineLogClass.Driver, fileName, exception.Message);
                return false;
            }
            if (archivedParts == null)
            {
                return false;
            }
            foreach (DriverParts part in PART_ORDER)
            {
                if ((parts & part) != part)
                {
                    continue;
                }
                byte[] archived;
                if (!archivedParts.TryGetValue(part, out archived))
                {
                    // A driver may lack the optional parts; only the anagraphics are required.
                    if (part == DriverParts.Anagraphics)
                    {
                        return false;
                    }
                    continue;
                }
                object loaded;
                try
                {
                    loaded = BinarizationHelpers.BinaryDeserialize(archived);
                }
                catch (Exception exception)
                {
                    EngineLog.AddMessage(EngineLogClass.Driver, fileName, exception.Message);
                    return false;
                }
                if (!SetPart(part, loaded))
                {
                    return false;
                }
                LoadedParts |= part;
            }
            _fileName = fileName;
            if (Anagraphics != null)
            {
                Anagraphics.ActualFilename = fileName;
            }
            return true;
        }

        /// <summary>
        /// Loads more parts from the file the driver came from.
        /// </summary>
        public bool LoadBinaryDriverParts(DriverParts parts)
        {
            if (_fileName == null)
            {
                return false;
            }
            return LoadBinaryDriverParts(_fileName, parts);
        }

        /// <summary>
        /// Writes every part the driver holds to the file.
        /// </summary>
        public void SaveBinary(string fileName)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                foreach (DriverParts part in PART_ORDER)
                {
                    object value = GetPart(part);
                    if (value == null)
                    {
                        continue;
                    }
                    byte[] archived = BinarizationHelpers.BinarySerialize(value);
                    stream.Write(BitConverter.GetBytes((int)part), 0, 4);
                    stream.Write(BitConverter.GetBytes(archived.Length), 0, 4);
                    stream.Write(archived, 0, archived.Length);
                }
                File.WriteAllBytes(fileName, stream.ToArray());
            }
        }

        private static Dictionary<DriverParts, byte[]> ReadParts(byte[] content)
        {
            Dictionary<DriverParts, byte[]> parts = new Dictionary<DriverParts, byte[]>();
            int position = 0;
            while (position < content.Length)
            {
                if (position + 8 > content.Length)
                {
                    return null;
                }
                DriverParts part = (DriverParts)BitConverter.ToInt32(content, position);
                int length = BitConverter.ToInt32(content, position + 4);
                position += 8;
                if (length < 0 || position + length > content.Length)
                {
                    return null;
                }
                byte[] archived = new byte[length];
                Array.Copy(content, position, archived, 0, length);
                parts[part] = archived;
                position += length;
            }
            return parts;
        }

        private object GetPart(DriverParts part)
        {
            switch (part)
            {
                case DriverParts.Anagraphics: return Anagraphics;
                case DriverParts.AutoAcquisitionBody: return AutoAcquisitionBody;
                case DriverParts.ParametersBody: return ParametersBody;
                case DriverParts.RVD: return RVDBody;
                case DriverParts.Auxiliary: return AuxiliaryBody;
                case DriverParts.RVDImages: return RVDImagesBody;
                default: return null;
            }
        }

        private bool SetPart(DriverParts part, object value)
        {
            switch (part)
            {
                case DriverParts.Anagraphics: Anagraphics = value as Anagraphics; return Anagraphics != null;
                case DriverParts.AutoAcquisitionBody: AutoAcquisitionBody = value as AutoAcquisitionBody; return AutoAcquisitionBody != null;
                case DriverParts.ParametersBody: ParametersBody = value as ParametersBody; return ParametersBody != null;
                case DriverParts.RVD: RVDBody = value as RVDBody; return RVDBody != null;
                case DriverParts.Auxiliary: AuxiliaryBody = value as AuxiliaryBody; return AuxiliaryBody != null;
                case DriverParts.RVDImages: RVDImagesBody = value as RVDImagesBody; return RVDImagesBody != null;
                default: return false;
            }
        }
        #endregion

        #region Identification
        /// <summary>
        /// The instrument names for the device's model code; null when the driver doesn't know it.
        /// </summary>
        public virtual AnagraphicRecord GetAnagraphicRecord(IdentityCodeCollection identityCodes)
        {
            if (Anagraphics == null || Anagraphics.AnagraphicLookup == null || identityCodes == null)
            {
                return null;
            }
            IdentityCode model = identityCodes.Get(IdentityCodeClass.AsModelCode);
            if (model == null)
            {
                return null;
            }
            foreach (KeyValuePair<IdentityCode, AnagraphicRecord> item in Anagraphics.AnagraphicLookup)
            {
                if (item.Key != null && item.Key.Equals(model))
                {
                    return item.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// The position of the model code among the driver's models; null when it isn't one.
        /// </summary>
        public int? GetIdentityCodeIndex(IdentityCode modelCode)
        {
            if (modelCode == null || Anagraphics == null || Anagraphics.Models == null)
            {
                return null;
            }
            for (int index = 0; index < Anagraphics.Models.Length; index++)
            {
                if (Anagraphics.Models[index] != null && Anagraphics.Models[index].Equals(modelCode))
                {
                    return index;
                }
            }
            return null;
        }
        #endregion

        #region Extraction
        /// <summary>
        /// The resources of the device whose memory the workspace holds: each specification
        /// compatible with the tool whose existence condition holds. False when a condition
        /// can't be solved.
        /// </summary>
        public bool ExtractResources(out DataModelCollection resources, EWorkspace workspace)
        {
            resources = new DataModelCollection();
            if (AutoAcquisitionBody == null || AutoAcquisitionBody.Resources == null)
            {
                return true;
            }
            foreach (KeyValuePair<uint, ResourceSpecification> item in AutoAcquisitionBody.Resources)
            {
                ResourceSpecification specification = item.Value;
                bool exists;
                if (!Exists(specification, specification.CompatibleWith, specification.ExistenceCondition, workspace, out exists))
                {
                    return false;
                }
                if (!exists)
                {
                    continue;
                }
                ResourceDataModel resource = new ResourceDataModel(workspace.Device, specification);
                resource.UserVisibility = UserVisibility.Visible;
                resources[specification.Id] = resource;
            }
            return true;
        }

        /// <summary>
        /// The network commands of the device whose memory the workspace holds: each specification
        /// compatible with the tool whose existence condition holds. False when a condition can't
        /// be solved.
        /// </summary>
        public bool ExtractNetworkCommands(out DataModelCollection commands, EWorkspace workspace)
        {
            commands = new DataModelCollection();
            if (AutoAcquisitionBody == null || AutoAcquisitionBody.NetCommands == null)
            {
                return true;
            }
            foreach (KeyValuePair<uint, NetCommandSpecification> item in AutoAcquisitionBody.NetCommands)
            {
                NetCommandSpecification specification = item.Value;
                bool exists;
                if (!Exists(specification, specification.CompatibleWith, specification.ExistenceCondition, workspace, out exists))
                {
                    return false;
                }
                if (exists)
                {
                    NetworkCommandDataModel command = new NetworkCommandDataModel(workspace.Device, specification);
                    command.UserVisibility = UserVisibility.Visible;
                    commands[specification.Id] = command;
                }
            }
            return true;
        }

        /// <summary>
        /// The remote display of the device whose memory the workspace holds; false when an
        /// item's existence can't be told.
        /// </summary>
        internal bool ExtractRVDInformations(out RvdLayout layout, EWorkspace workspace)
        {
            layout = null;
            if (RVDBody == null || RVDBody.Items == null)
            {
                return true;
            }
            RvdLayout result = new RvdLayout();
            foreach (RVDItemSpecification item in RVDBody.Items)
            {
                bool addItem = true;
                if (item.Existence != null && !item.ExtractRVDItem(out addItem, workspace))
                {
                    return false;
                }
                if (addItem)
                {
                    result.AddSpecification(item);
                }
            }
            layout = result;
            return true;
        }

        /// <summary>
        /// The parameters a device offers between the two access levels.
        /// </summary>
        public DataModelCollection GetParameters(Device device, int fromLevel, int toLevel)
        {
            DataModelCollection parameters = new DataModelCollection();
            if (ParametersBody == null || ParametersBody.Parameters == null)
            {
                return parameters;
            }
            int? modelCodeIndex = GetIdentityCodeIndex(device.ModelCode);
            if (!modelCodeIndex.HasValue)
            {
                return parameters;
            }
            foreach (KeyValuePair<uint, ParameterSpecification> item in ParametersBody.Parameters)
            {
                ParameterDataModel parameter = item.Value.GetParameter(device, fromLevel, toLevel, modelCodeIndex.Value, ParametersBody.Groups);
                if (parameter != null)
                {
                    parameters[parameter.Id] = parameter;
                }
            }
            return parameters;
        }

        /// <summary>
        /// The addresses the parameters' values are read from.
        /// </summary>
        public static MemoryAddressCollection MapParameterAddresses(DataModelCollection parameters)
        {
            MemoryAddressCollection addresses = new MemoryAddressCollection();
            if (parameters == null)
            {
                return addresses;
            }
            foreach (KeyValuePair<uint, IdCoreModel> item in parameters)
            {
                ParameterDataModel parameter = item.Value as ParameterDataModel;
                if (parameter != null && parameter.Specification != null && parameter.Specification.ValueAccessCoordinates != null)
                {
                    parameter.Specification.AddAddresses(addresses);
                }
            }
            return addresses;
        }
        #endregion

        #region Detection addresses
        /// <summary>
        /// Adds the addresses the resources' existence conditions read.
        /// </summary>
        public void GetResourceDetectionAddresses(MemoryAddressCollection addresses)
        {
            if (AutoAcquisitionBody == null || AutoAcquisitionBody.Resources == null)
            {
                return;
            }
            foreach (KeyValuePair<uint, ResourceSpecification> item in AutoAcquisitionBody.Resources)
            {
                if (item.Value.ExistenceCondition != null)
                {
                    item.Value.ExistenceCondition.AddAddresses(addresses);
                }
            }
        }

        /// <summary>
        /// Adds the addresses the network commands' existence conditions read.
        /// </summary>
        public void GetNetworkCommandsDetectionAddresses(MemoryAddressCollection addresses)
        {
            if (AutoAcquisitionBody == null || AutoAcquisitionBody.NetCommands == null)
            {
                return;
            }
            foreach (KeyValuePair<uint, NetCommandSpecification> item in AutoAcquisitionBody.NetCommands)
            {
                if (item.Value.ExistenceCondition != null)
                {
                    item.Value.ExistenceCondition.AddAddresses(addresses);
                }
            }
        }

        /// <summary>
        /// Adds the addresses the remote display items' existence conditions read.
        /// </summary>
        public void GetRVDDetectionAddresses(MemoryAddressCollection addresses)
        {
            if (RVDBody == null || RVDBody.Items == null)
            {
                return;
            }
            foreach (RVDItemSpecification item in RVDBody.Items)
            {
                item.AddDetectionAddresses(addresses);
            }
        }
        #endregion

        /// <summary>
        /// Tells whether a specification is part of the device: compatible with the tool and its
        /// existence condition (if any) holds. False when the condition can't be solved.
        /// </summary>
        private bool Exists(object specification, Tool compatibleWith, ECondition existenceCondition, EWorkspace workspace, out bool exists)
        {
            exists = false;
            if (compatibleWith != Tool.None && (compatibleWith & ToolInUse) == 0)
            {
                return true;
            }
            if (existenceCondition == null)
            {
                exists = true;
                return true;
            }
            bool? holds = existenceCondition.SolveAsBoolean(workspace);
            if (!holds.HasValue)
            {
                return false;
            }
            exists = holds.Value;
            return true;
        }
    }
}
