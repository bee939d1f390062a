/*
 * Builds the text of a legacy dam server driver from a Driver's parameter specifications,
 * appending everything to one shared StringBuilder. GenerateDamServer runs four steps in fixed
 * order: a header carrying the mask, one specification block per parameter chosen by value type
 * and bit count, the caller-supplied visibility text, and a footer. Nearly all literal text comes
 * from StringTable entries, and the code supplies the values placed between them. Set
 * AddressInHexFormat and ShowMessagesForExceptions after construction and before generating. No
 * method clears the builder, so a second GenerateDamServer call returns the first output followed
 * by another full copy.
 */
using System;
using System.Linq;
using System.Text;
using Ixvoto.DataAcquisition.Engine;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Processor bridge class which is used to generate the dam server driver.
    /// </summary>
    public class LegacyDamServerProcessorBridge
    {
        #region Fields
        // Legacy dam server constants
        // ,
        // \r
        // \n
        private const string MASK_DUPLICATE_ENTRIES = ",\r\n                                                 ";

        // Constants
        private const string EW_ACCESSMODE_PHYSICAL = "EW_ACCESSMODE_PHYSICAL";
        private const string EW_ACCESSMODE_EXTENDED_LOGICAL = "EW_ACCESSMODE_EXTENDED_LOGICAL";
        private const string EW_ACCESSMODE_LOGICAL = "EW_ACCESSMODE_LOGICAL";
        private const string VMU00000 = "VMU00000";
        private const string VMU00001 = "VMU00001";
        private const string VMU00017 = "VMU00017";
        private const string VMU00018 = "VMU00018";
        private const string VMU00019 = "VMU00019";

        /// <summary>
        /// Mask is printed in the header, both whole and split into high and low bytes; nothing
        /// else here reads it.
        /// </summary>
        private uint _mask;
        /// <summary>
        /// Source of the parameter collection walked by GenerateSupportedParameters; it must be set
        /// before generation, because a null driver fails on the first access.
        /// </summary>
        private Driver _da_drv;
        /// <summary>
        /// Appended verbatim between the parameter blocks and the footer.
        /// </summary>
        private string _visibility_container;
        /// <summary>
        /// Chooses between the two physical-address output forms; it is read only in
        /// AddMemoryAddressPhysicalType.
        /// </summary>
        private bool _address_in_hex_format = false;
        /// <summary>
        /// When false, exceptions caught during generation are dropped without any notice, and
        /// generation continues.
        /// </summary>
        private bool _show_exception_messages = false;

        /// <summary>
        /// _content
        /// </summary>
        private StringBuilder _content = new StringBuilder();
        #endregion

        #region Contructor
        /// <summary>
        /// Constructor for the bridge class.
        /// </summary>
        public LegacyDamServerProcessorBridge(uint msk, Driver driver, string container)
        {
            // Values go through the properties, which only store into the backing fields.
            this.Mask = msk;
            this.DataAcquisitionDriver = driver;
            this.VisibilityContainer = container;
            // Both flags start false, so callers must switch them on after construction and before
            // calling GenerateDamServer.
            this.AddressInHexFormat = false;
            this.ShowMessagesForExceptions = false;
        }
        #endregion

        #region Property(ies)
        /// <summary>
        /// Mask.
        /// </summary>
        public uint Mask { get { return _mask; } set { _mask = value; } }
        /// <summary>
        /// DataAcquisitionDriver.
        /// </summary>
        public Driver DataAcquisitionDriver
        {
            get { return _da_drv; }
            set { _da_drv = value; }
        }
        /// <summary>
        /// VisibilityContainer.
        /// </summary>
        public string VisibilityContainer
        {
            get { return _visibility_container; }
            set { _visibility_container = value; }
        }
        /// <summary>
        /// AddressInHexFormat.
        /// </summary>
        public bool AddressInHexFormat
        {
            get { return _address_in_hex_format; }
            set { _address_in_hex_format = value; }
        }
        /// <summary>
        /// ShowMessageForExceptions.
        /// </summary>
        public bool ShowMessagesForExceptions
        {
            get { return _show_exception_messages; }
            set { _show_exception_messages = value; }
        }
        #endregion

        #region Method(s)
        #region Dam Server generation methods
        /// <summary>
        /// Generates the dam server driver.
        /// </summary>
        /// <returns>Returns the laagacy dam server driver contents.</returns>
        public string GenerateDamServer()
        {
            #region start
            // driver start
            GenerateDamServerSourceStart();
            #endregion

            #region driver specifications
            // supported parameters
            GenerateSupportedParameters();
            #endregion

            #region driver visilibity

            // driver visilibity
            GenerateDamServerVisibility();

            #endregion

            #region end
            // driver end
            GenerateDamServerSourceEnd();
            #endregion

            // output
            return _content.ToString();
        }
        /// <summary>
        /// Generates the supported parameter specifications.
        /// </summary>
        private void GenerateSupportedParameters()
        {
            // Parameters are emitted in the enumeration order of the Values collection.
            foreach (var ps in _da_drv.Parameters.Values)
            {
                // The try wraps each parameter separately, so one failing parameter does not stop
                // the others. Text that was appended before the throw stays in the output, and
                // that parameter's supplementary line is skipped.
                try
                {
                    // check - add specification - auto sense
                    switch (ps.ValueType)
                    {
                        // Signed values take their own block, whose default-value line uses a
                        // different table entry than the unsigned and text blocks.
                        case Ixvoto.Constants.DataValueType.Signed:
                            AddSignedSpecification(ps);
                            break;
                        case Ixvoto.Constants.DataValueType.Text:
                            AddTextSpecification(ps);
                            break;
                        // Unsigned values are split further by bit count in
                        // AddUnsignedSpecification.
                        case Ixvoto.Constants.DataValueType.Unsigned:
                            AddUnsignedSpecification(ps);
                            break;
                        // Real and any unlisted value type get no specification block, only the
                        // supplementary line below.
                        case Ixvoto.Constants.DataValueType.Real:
                        default:
                            break;
                    }

                    // Runs after the switch for every parameter that did not throw, including Real
                    // ones.
                    AddSupplementarySpecification(ps);
                }
                catch (Exception ex)
                {
                    // show message exceptions
                    if (ShowMessagesForExceptions)
                    {
                        // The message shows the exception text, its stack trace, and the
                        // parameter's Id and Label. The title carries the name of the current
                        // method.
                        System.Windows.Forms.MessageBox.Show(
                            string.Format(StringTable.ReadString(226376), ex.Message, ex.StackTrace, ps.Id, ps.Label),
                            string.Format(StringTable.ReadString(226461), System.Reflection.MethodInfo.GetCurrentMethod().Name),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error
                            );
                    }
                }
            }
        }

        #region Start & End
        /// <summary>
        /// Generates the dam server source start.
        /// </summary>
        private void GenerateDamServerSourceStart()
        {
            // The header is wrapped in a comment block built by the helpers below.
            AddCommentBlockStart();

            // formatted mask
            string mask_text = string.Format(StringTable.ReadString(215405), Mask);

            // mask_text is formatted once above and reused here and in two later lines, so all of
            // them show the same form of the mask.
            AddCommentLine(StringTable.ReadString(215481) + mask_text + StringTable.ReadString(215518));
            // This uses the current date in the long format of the current culture, so two runs on
            // different days or cultures produce different text.
            AddCommentLine(StringTable.ReadString(215527) + System.DateTime.Now.ToLongDateString());
            AddCommentLine(StringTable.ReadString(226536));
            AddCommentLine(StringTable.ReadString(215556));
            AddCommentBlockEnd();

            _content.Append(StringTable.ReadString(215706));
            _content.Append(StringTable.ReadString(215749));

            AddCommentBlockStart();
            // The mask text appears twice within this one comment line.
            AddCommentLine(StringTable.ReadString(215798) + mask_text + StringTable.ReadString(215809) + mask_text + StringTable.ReadString(5926));
            // Empty strings still produce full lines, padded to 75 spaces between the line
            // markers.
            AddCommentLine("");
            AddCommentLine("");
            AddCommentLine(StringTable.ReadString(215834));
            AddCommentLine(StringTable.ReadString(215869));
            AddCommentLine("");
            AddCommentBlockEnd();

            _content.Append(StringTable.ReadString(215904));
            _content.Append(StringTable.ReadString(215969) + mask_text + StringTable.ReadString(216006));
            _content.Append(StringTable.ReadString(216015));
            // Mask is written here in plain decimal, unlike mask_text.
            _content.Append(StringTable.ReadString(216022) + Mask.ToString() + StringTable.ReadString(216069));
            _content.Append(StringTable.ReadString(216076));
            // The mask is split into its high and low byte. For example, Mask 515 gives 515 / 256
            // = 2 and 515 % 256 = 3, and each is formatted with entry 2679 through FormatValue.
            // The boxed uint passed to NullToString is never null, so the last value is Mask's
            // decimal text, e.g. "515".
            _content.Append(StringTable.ReadString(216139)
                + FormatValue(Mask / 256u, StringTable.ReadString(2679))
                + StringTable.ReadString(216200)
                + FormatValue(Mask % 256u, StringTable.ReadString(2679))
                + StringTable.ReadString(216205)
                + Trim(NullToString(Mask))
                + StringTable.ReadString(216252));
            _content.Append(StringTable.ReadString(216273));
            _content.Append(StringTable.ReadString(216304));
        }
        /// <summary>
        /// Generates the dam server end source.
        /// </summary>
        public void GenerateDamServerSourceEnd()
        {
            // footer pseudo code
            _content.Append(StringTable.ReadString(216555));
            // GenerateDamServerSourceEnd is public and appends to the same builder, so calling it
            // on its own adds another footer.
            _content.Append(StringTable.ReadString(216588));
        }
        /// <summary>
        /// Opens a comment block with two entries; AddCommentBlockEnd writes the same two entries
        /// in reverse order, so the block is symmetric.
        /// </summary>
        private void AddCommentBlockStart()
        {
            _content.Append(StringTable.ReadString(210793));
            _content.Append(StringTable.ReadString(210957));
        }
        private void AddCommentLine(string text)
        {
            // The text is padded with spaces to 75 characters so the closing marker lines up.
            // Longer text is not cut, which pushes the closing marker further right.
            _content.Append(StringTable.ReadString(211121) + text.PadRight(75, ' ') + StringTable.ReadString(211126));
        }
        private void AddCommentBlockEnd()
        {
            _content.Append(StringTable.ReadString(210957));
            _content.Append(StringTable.ReadString(210793));
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Text parameters share the header entry used by the unsigned default case and by unsigned
        /// 8-bit values that are not signed.
        /// </summary>
        private void AddTextSpecification(ParameterSpecification ps)
        {
            AddLegacyDamServerConstantsHeader(ps.Id.ToString(), StringTable.ReadString(216771));
            AddSpecificationLogicalNames(ps);
            AddSpecificationIsSigned(ps);
            AddSpecificationBitField(ps);
        }
        /// <summary>
        /// This repeats the steps of AddSpecificationLogicalNames but writes the default value with
        /// the signed entry, then appends endianness and the multiplier.
        /// </summary>
        private void AddSignedSpecification(ParameterSpecification ps)
        {
            AddLegacyDamServerConstantsHeader(ps.Id.ToString(), StringTable.ReadString(226577));
            AddSpecificationLogicalName(ps.Label);
            AddSpecificationMeasurementUnitPreview(ps);
            AddSpecificationLowerLimit(ps);
            AddSpecificationUpperLimit(ps);
            // Only the first default value is used. ToInt returns 0 when it is not a
            // NumericDataValue.
            AddSpecificationSignedDefaultValue(ToInt(ps.DefaultValues[0]));
            AddSpecificationMemoryAddress(ps);
            AddSpecificationIsBigEndian(ps);
            AddSpecificationMultiplier(ps);
        }
        private void AddUnsignedSpecification(ParameterSpecification ps)
        {
            // The header and the lines that follow depend on both BitCount and IsSigned.
            AccessCoordinates acc = ps.ValueAccessCoordinates;

            switch (acc.BitCount)
            {
                // For 8 bits, a signed value emits only its start bit, while an unsigned value
                // emits the start bit and the bit count.
                case 8:
                    AddLegacyDamServerConstantsHeader(ps.Id.ToString(), acc.IsSigned ? StringTable.ReadString(216744) : StringTable.ReadString(216771));
                    AddSpecificationLogicalNames(ps);
                    AddSpecificationIsSigned(ps);
                    if (acc.IsSigned) AddSpecificationStartBit(ps); else AddSpecificationBitField(ps);
                    break;
                // 16-bit values give no signed or bit-field lines; endianness and the multiplier
                // come after the common lines instead.
                case 16:
                    AddLegacyDamServerConstantsHeader(ps.Id.ToString(), acc.IsSigned ? StringTable.ReadString(216717) : StringTable.ReadString(216692));
                    AddSpecificationLogicalNames(ps);
                    AddSpecificationIsBigEndian(ps);
                    AddSpecificationMultiplier(ps);
                    break;
                // The listed counts 2, 3, 4 and 32 fall through to default, so they are handled
                // exactly like any other unmatched bit count.
                case 2:
                case 3:
                case 4:
                case 32:
                default:
                    AddLegacyDamServerConstantsHeader(ps.Id.ToString(), StringTable.ReadString(216771));
                    AddSpecificationLogicalNames(ps);
                    AddSpecificationIsSigned(ps);
                    AddSpecificationBitField(ps);
                    break;
            }
        }
        private void AddLegacyDamServerConstantsHeader(string id, string specification)
        {
            // The header is the specification entry followed by the parameter Id.
            _content.Append(StringTable.ReadString(216903) + specification + StringTable.ReadString(216972) + id);
        }
        /// <summary>
        /// Writes the lines common to most blocks, in a fixed order: name, unit, lower limit, upper
        /// limit, default value, address.
        /// </summary>
        private void AddSpecificationLogicalNames(ParameterSpecification ps)
        {
            AddSpecificationLogicalName(ps.Label);

            AddSpecificationMeasurementUnitPreview(ps);
            AddSpecificationLowerLimit(ps);
            AddSpecificationUpperLimit(ps);
            // Only the first default value is used. A value outside the int range makes
            // Convert.ToInt32 throw, and the per-parameter catch handles it.
            AddSpecificationDefaultValue(ToInt(ps.DefaultValues[0]));
            AddSpecificationMemoryAddress(ps);
        }
        private void AddSpecificationLogicalName(string label)
        {
            _content.Append(StringTable.ReadString(217324) + label + StringTable.ReadString(217431));
        }
        private void AddSpecificationDefaultValue(int value)
        {
            _content.Append(StringTable.ReadString(217434) + value + StringTable.ReadString(4190));
        }
        private void AddSpecificationSignedDefaultValue(int value)
        {
            _content.Append(StringTable.ReadString(226606) + value + StringTable.ReadString(4190));
        }

        private void AddSpecificationMeasurementUnitPreview(ParameterSpecification ps)
        {
            // Maps the parameter's set of preview units to a single unit entry. Entry 8673 is the
            // result whenever no case matches, including empty arrays and arrays longer than
            // three.
            string[] mu_preview = ps.MeasurementUnitPreview;

            string measurement_unit = StringTable.ReadString(8673);

            // Generic handling
            bool main_check = (
                (mu_preview.Count() == 3) &&
                mu_preview.Contains(StringTable.ReadString(226766)) &&
                mu_preview.Contains(StringTable.ReadString(226783)) &&
                mu_preview.Contains(StringTable.ReadString(226800)));

            if (main_check)
            {
                measurement_unit = StringTable.ReadString(8835);
            }
            else
            {
                // Two-element arrays are tested against two fixed pairs, and the order of the
                // elements does not matter. An unmatched pair keeps entry 8673.
                main_check = (mu_preview.Count() == 2);

                if (main_check)
                {
                    main_check = mu_preview.Contains(StringTable.ReadString(226817)) && mu_preview.Contains(StringTable.ReadString(226834));

                    if (main_check)
                    {
                        measurement_unit = StringTable.ReadString(8598);
                    }
                    else
                    {
                        main_check = mu_preview.Contains(StringTable.ReadString(226783)) && mu_preview.Contains(StringTable.ReadString(226800));

                        if (main_check)
                        {
                            measurement_unit = StringTable.ReadString(8806);
                        }
                    }
                }
                else
                {
                    // A single unit is compared against ten entries in turn; the first equal one
                    // wins, and anything else falls back to 8673.
                    main_check = (mu_preview.Count() == 1);

                    if (main_check)
                    {
                        string unit = mu_preview[0];

                        if (unit == StringTable.ReadString(226817)) measurement_unit = StringTable.ReadString(8629);
                        else if (unit == StringTable.ReadString(226834)) measurement_unit = StringTable.ReadString(8652);
                        else if (unit == StringTable.ReadString(226851)) measurement_unit = StringTable.ReadString(8876);
                        else if (unit == StringTable.ReadString(226868)) measurement_unit = StringTable.ReadString(8779);
                        else if (unit == StringTable.ReadString(226885)) measurement_unit = StringTable.ReadString(8920);
                        else if (unit == StringTable.ReadString(226800)) measurement_unit = StringTable.ReadString(8725);
                        else if (unit == StringTable.ReadString(226783)) measurement_unit = StringTable.ReadString(8696);
                        else if (unit == StringTable.ReadString(226766)) measurement_unit = StringTable.ReadString(8754);
                        else if (unit == StringTable.ReadString(226919)) measurement_unit = StringTable.ReadString(8897);
                        else if (unit == StringTable.ReadString(21752)) measurement_unit = StringTable.ReadString(8941);
                        else measurement_unit = StringTable.ReadString(8673);
                    }
                }
            }

            // Even the fallback result is appended, so every block that calls this gets exactly
            // one unit line.
            _content.Append(StringTable.ReadString(217219) + measurement_unit);
        }

        private void AddSpecificationUpperLimit(ParameterSpecification ps)
        {
            // A null literal limit means the limit comes from a reference, so the reference's
            // Value is written with a different pair of entries. Otherwise the literal is
            // converted through ToInt.
            if (ps.HigherLimit == null)
            {
                _content.Append(StringTable.ReadString(217586));
                _content.Append(StringTable.ReadString(217732) + ps.HigherLimitReference.Value + StringTable.ReadString(4190));
            }
            else
            {
                _content.Append(StringTable.ReadString(217882));
                _content.Append(StringTable.ReadString(218020) + ToInt(ps.HigherLimit) + StringTable.ReadString(4190));
            }
        }
        /// <summary>
        /// This uses the same entries as AddSpecificationUpperLimit, so lower and upper are told
        /// apart in the output only by position; callers always emit the lower limit first.
        /// </summary>
        private void AddSpecificationLowerLimit(ParameterSpecification ps)
        {
            if (ps.LowerLimit == null)
            {
                _content.Append(StringTable.ReadString(217586));
                _content.Append(StringTable.ReadString(217732) + ps.LowerLimitReference.Value + StringTable.ReadString(4190));
            }
            else
            {
                _content.Append(StringTable.ReadString(217882));
                _content.Append(StringTable.ReadString(218020) + ToInt(ps.LowerLimit) + StringTable.ReadString(4190));
            }
        }
        private void AddSpecificationIsBigEndian(ParameterSpecification ps)
        {
            // Picks between entries 8087 and 24984 from IsLittleEndian, the same pair
            // AddSpecificationIsSigned uses.
            _content.Append(StringTable.ReadString(217219) + (ps.ValueAccessCoordinates.IsLittleEndian ? StringTable.ReadString(8087) : StringTable.ReadString(24984)));
        }
        private void AddSpecificationIsSigned(ParameterSpecification ps)
        {
            _content.Append(StringTable.ReadString(217219) + (ps.ValueAccessCoordinates.IsSigned ? StringTable.ReadString(8087) : StringTable.ReadString(24984)));
        }
        private void AddSpecificationMultiplier(ParameterSpecification ps)
        {
            // The multiplier is taken from the first source available: a solved
            // MultiplicatorCondition for numeric specifications, else the first area size of a
            // DRVOS address, else entry 2679.
            NumericParameterSpecification newI = ps as NumericParameterSpecification;
            string multiplier = StringTable.ReadString(2679);

            try
            {
                if (newI != null)
                {
                    // The condition is solved in a workspace built with a null Device.
                    multiplier = newI.MultiplicatorCondition.Solve(new EWorkspace((Device)null)).ToString();
                }
                else
                {
                    DRVOSAddress da = ps.ValueAccessCoordinates.MemoryAddress as DRVOSAddress;
                    if (da != null) { multiplier = da.AreaSizes[0].ToString(); }
                }
            }
            catch (Exception ex)
            {
                // show message exceptions
                if (ShowMessagesForExceptions)
                {
                    // After a caught exception the default multiplier is kept, so the multiplier
                    // line is still appended below.
                    System.Windows.Forms.MessageBox.Show(
                        string.Format(StringTable.ReadString(226376), ex.Message, ex.StackTrace, ps.Id, ps.Label),
                        string.Format(StringTable.ReadString(226461), System.Reflection.MethodInfo.GetCurrentMethod().Name),
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error
                        );
                }
            }

            _content.Append(StringTable.ReadString(217219) + multiplier);
        }
        private void AddSpecificationStartBit(ParameterSpecification ps)
        {
            // Appends only the start bit, under the same prefix entry used by the bit-field line.
            _content.Append(StringTable.ReadString(216796) + ps.ValueAccessCoordinates.StartBit.ToString());
        }
        /// <summary>
        /// Writes two lines under the same prefix: the start bit first, then the bit count.
        /// </summary>
        private void AddSpecificationBitField(ParameterSpecification ps)
        {
            _content.Append(StringTable.ReadString(216796) + ps.ValueAccessCoordinates.StartBit.ToString());
            _content.Append(StringTable.ReadString(216796) + ps.ValueAccessCoordinates.BitCount.ToString());
        }

        private void AddSupplementarySpecification(ParameterSpecification ps)
        {
            // Wraps the parameter Id in two entries; this runs for every parameter that did not
            // throw.
            _content.Append(StringTable.ReadString(216979) + ps.Id.ToString() + StringTable.ReadString(217044));
        }
        #endregion

        #region Driver Visibility
        /// <summary>
        /// Generates the dam server visibility.
        /// </summary>
        private void GenerateDamServerVisibility()
        {
            // The container text is appended unchanged; StringBuilder.Append ignores a null
            // string, so a null container adds nothing.
            _content.Append(VisibilityContainer);
        }
        #endregion

        #region Address Mark
        private void AddSpecificationMemoryAddress(ParameterSpecification ps)
        {
            // The address types are tested in the order physical, logical, DRVOS, and the first
            // match wins. Any other address type writes no address line.
            MemoryAddress addres_object = ps.ValueAccessCoordinates.MemoryAddress;

            bool address_of_physical_type = addres_object as PhysicalAddress != null;

            if (address_of_physical_type)
            {
                AddMemoryAddressPhysicalType(ps);
            }
            else
            {
                bool address_of_logical_type = addres_object as LogicalAddress != null;

                if (address_of_logical_type)
                {
                    AddMemoryAddressLogicalType(ps);
                }
                else
                {
                    bool address_of_drv_os_type = addres_object as DRVOSAddress != null;

                    if (address_of_drv_os_type)
                    {
                        AddMemoryAddressDriveOsType(ps);
                    }
                }
            }
        }

        private void AddMemoryAddressPhysicalType(ParameterSpecification ps)
        {
            PhysicalAddress address = ps.ValueAccessCoordinates.MemoryAddress as PhysicalAddress;
            string registerString;
            // The hex form formats StartAddress with entry 217216 and uses a different prefix
            // entry than the decimal form. Both forms end with the register count.
            if (this.AddressInHexFormat) {
            registerString = address.StartAddress.ToString(StringTable.ReadString(217216));

            _content.Append(StringTable.ReadString(227497) + registerString + StringTable.ReadString(216200) + address.NumberOfRegisters.ToString() + StringTable.ReadString(4190));
            } else {
                 _content.Append(StringTable.ReadString(227695) + address.StartAddress.ToString() + StringTable.ReadString(216200) + address.NumberOfRegisters.ToString() + StringTable.ReadString(4190));

            }
        }

        private void AddMemoryAddressLogicalType(ParameterSpecification ps)
        {
            LogicalAddress address = ps.ValueAccessCoordinates.MemoryAddress as LogicalAddress;

            // Only the first sub-area is written after the area.
            _content.Append(StringTable.ReadString(227889) + address.Area.ToString() + StringTable.ReadString(216200) + address.SubAreas[0].ToString() + StringTable.ReadString(4190));
        }

        private void AddMemoryAddressDriveOsType(ParameterSpecification ps)
        {
            DRVOSAddress address = ps.ValueAccessCoordinates.MemoryAddress as DRVOSAddress;
            // The first sub-area is split into its high and low byte. For example, 0x0A05 gives
            // (0x0A05 & 0xFF00) >> 8 = 10 and 0x0A05 & 0xFF = 5, followed by the first area size.
            _content.Append(StringTable.ReadString(228081) + address.Area.ToString() + StringTable.ReadString(216200) + ((address.SubAreas[0] & 0xFF00) >> 8).ToString() + StringTable.ReadString(216200) + (address.SubAreas[0] & 0xFF).ToString() + StringTable.ReadString(216200) + address.AreaSizes[0] + StringTable.ReadString(4190));
        }
        #endregion
        #endregion

        #region Custom Helpers
        /// <summary>
        /// Returns 0 for null and for any value that is not a NumericDataValue; otherwise it
        /// converts the legacy value with Convert.ToInt32.
        /// </summary>
        private int ToInt(DataValue datax)
        {
            NumericDataValue ndv = datax as NumericDataValue;
            if (ndv != null) return Convert.ToInt32(ndv.GetDamLegacyValue());
            return 0;
        }
        private void InsertLineEnding(string line)
        {
            // Appends the line followed by entry 7436.
            _content.Append(line).Append(StringTable.ReadString(7436));
        }
        private string NullToString(object data)
        {
            if (data != null) return data.ToString();
            else return string.Empty;
        }
        /// <summary>
        /// A leading 'H' marks hexadecimal, so "H1F" gives 31 and "31" also gives 31. A null string
        /// gives 0, while an empty string throws on data[0].
        /// </summary>
        private int ParseNumber(string data)
        {
            if (data != null)
            {
                if (data[0] == 'H') return int.Parse(data.Substring(1), System.Globalization.NumberStyles.HexNumber);
                else return int.Parse(data);
            }
            else return 0;
        }
        private string ToString(long value)
        {
            // Uses the same format entry as the hex physical address.
            return value.ToString(StringTable.ReadString(217216));
        }
        private string Trim(string data)
        {
            if (data != null) return data.Trim();
            else return string.Empty;
        }
        private string Left(string data, int length)
        {
            // Cuts to at most length characters, so ("abcdef", 3) gives "abc" and ("ab", 3) gives
            // "ab".
            if (data != null) return data.Substring(0, Math.Min(length, data.Length));
            else return string.Empty;
        }
        private string Substring(string data, int startIndex)
        {
            if (data != null) return data.Substring(startIndex);
            else return string.Empty;
        }
        private int LengthOf(string param)
        {
            if (param != null) return param.Length;
            else return 0;
        }
        /// <summary>Return string upper case</summary>
        private string StringToUpperCase(string param)
        {
            if (param != null) return param.ToUpper();
            else return string.Empty;
        }
        private long ToLong(string param)
        {
            // A null string gives 0; any other text must parse as a long, or long.Parse throws.
            if (param != null) return long.Parse(param);
            else return 0;
        }
        private string Extract(string param, int startIndex)
        {
            if (param != null) return param.Substring(startIndex);
            else return string.Empty;
        }
        private string Extract(string param, int startIndex, int endIndex)
        {
            // endIndex is exclusive, so ("abcdef", 1, 4) gives "bcd".
            if (param != null) return param.Substring(startIndex, endIndex - startIndex);
            else return string.Empty;
        }

        private string Choice(bool predicate, string expression1, string expreesion2)
        {
            return predicate ? expression1 : expreesion2;
        }
        private int IndexOf(string param1, string param2)
        {
            // A null param1 gives 0, the same result as a match at index 0.
            if (param1 != null) return param1.IndexOf(param2);
            else return 0;
        }
        private int ToInt(string param)
        {
            // A null string gives 0; any other text must parse as an int, or int.Parse throws.
            if (param != null) return int.Parse(param);
            else return 0;
        }
        private string FormatValue(object param, string format)
        {
            // The given format is wrapped between entries 218170 and 3946 to build a composite
            // format string, which is then applied to param. A null format gives an empty string.
            if (format != null) return string.Format(StringTable.ReadString(218170) + format + StringTable.ReadString(3946), param);
            else return string.Empty;
        }
        #endregion
        #endregion
    }
}
