//------------------------------------------------------------------------------
// Strongly typed access to the generator's resources (Properties/Resources.resx). The .resx itself is
// not in the sources: a lookup raises MissingManifestResourceException, and the job that needs the text
// stops there.
//------------------------------------------------------------------------------

namespace Ixvoto.DataAcquisition.DriverGenerator.Properties {
    using System;

    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ixvoto.DataAcquisition.DriverGenerator.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ASSERT_MISSING_CASE_P0435_VERSION {
            get {
                return ResourceManager.GetString("ASSERT_MISSING_CASE_P0435_VERSION", resourceCulture);
            }
        }

        internal static string ASSERT_MISSING_CASE_PROTOCOL_ENUMERATION {
            get {
                return ResourceManager.GetString("ASSERT_MISSING_CASE_PROTOCOL_ENUMERATION", resourceCulture);
            }
        }

        internal static string All_time_components_must_share_a_single_byte_array_encoding {
            get {
                return ResourceManager.GetString("All_time_components_must_share_a_single_byte_array_encoding", resourceCulture);
            }
        }

        internal static string CANNOT_ADD_IMPLICIT_COMMAND {
            get {
                return ResourceManager.GetString("CANNOT_ADD_IMPLICIT_COMMAND", resourceCulture);
            }
        }

        internal static string COLUMN_4_CHAR_TO_BE_IGNORED {
            get {
                return ResourceManager.GetString("COLUMN_4_CHAR_TO_BE_IGNORED", resourceCulture);
            }
        }

        internal static string Cannot_retrieve_environment_variable {
            get {
                return ResourceManager.GetString("Cannot_retrieve_environment_variable", resourceCulture);
            }
        }

        internal static string Cannot_retrieve_time_component {
            get {
                return ResourceManager.GetString("Cannot_retrieve_time_component", resourceCulture);
            }
        }

        internal static string DEFAULT_DRIVER_NAME {
            get {
                return ResourceManager.GetString("DEFAULT_DRIVER_NAME", resourceCulture);
            }
        }

        internal static string DRIVER_FILE_EXTENSION {
            get {
                return ResourceManager.GetString("DRIVER_FILE_EXTENSION", resourceCulture);
            }
        }

        internal static string DRIVER_NAME_MASK_FORMAT {
            get {
                return ResourceManager.GetString("DRIVER_NAME_MASK_FORMAT", resourceCulture);
            }
        }

        internal static string ERROR_COLUMN_4_NOT_NULL {
            get {
                return ResourceManager.GetString("ERROR_COLUMN_4_NOT_NULL", resourceCulture);
            }
        }

        internal static string ERROR_COLUMN_NOT_FOUND {
            get {
                return ResourceManager.GetString("ERROR_COLUMN_NOT_FOUND", resourceCulture);
            }
        }

        internal static string ERROR_DUPLICATED_MASK_MODEL {
            get {
                return ResourceManager.GetString("ERROR_DUPLICATED_MASK_MODEL", resourceCulture);
            }
        }

        internal static string ERROR_FIELD_ASSIGNED_TO_NULL {
            get {
                return ResourceManager.GetString("ERROR_FIELD_ASSIGNED_TO_NULL", resourceCulture);
            }
        }

        internal static string ERROR_MISSING_ANAGRAPHIC_DATA {
            get {
                return ResourceManager.GetString("ERROR_MISSING_ANAGRAPHIC_DATA", resourceCulture);
            }
        }

        internal static string ERROR_NOT_INTEGER_NUMBER {
            get {
                return ResourceManager.GetString("ERROR_NOT_INTEGER_NUMBER", resourceCulture);
            }
        }

        internal static string EXCEPTION_UnmatchedVersion {
            get {
                return ResourceManager.GetString("EXCEPTION_UnmatchedVersion", resourceCulture);
            }
        }

        internal static string Elemet_is_not_identified_as_a_valid_uint {
            get {
                return ResourceManager.GetString("Elemet_is_not_identified_as_a_valid_uint", resourceCulture);
            }
        }

        internal static string IMPLICIT_RTC_WRITING_STEP_DESCRIPTION {
            get {
                return ResourceManager.GetString("IMPLICIT_RTC_WRITING_STEP_DESCRIPTION", resourceCulture);
            }
        }

        internal static string IS_CUSTOM_END_MARKER_STRING {
            get {
                return ResourceManager.GetString("IS_CUSTOM_END_MARKER_STRING", resourceCulture);
            }
        }

        internal static string IS_CUSTOM_START_MARKER_STRING {
            get {
                return ResourceManager.GetString("IS_CUSTOM_START_MARKER_STRING", resourceCulture);
            }
        }

        internal static string RTC_DOES_NOT_SUPPORTS_EXTERNAL_MAPS {
            get {
                return ResourceManager.GetString("RTC_DOES_NOT_SUPPORTS_EXTERNAL_MAPS", resourceCulture);
            }
        }

        internal static string TYPE_NAME_NETWORK_PROTOCOL {
            get {
                return ResourceManager.GetString("TYPE_NAME_NETWORK_PROTOCOL", resourceCulture);
            }
        }

        internal static string WARNING_MOUNT_IS_EMPTY {
            get {
                return ResourceManager.GetString("WARNING_MOUNT_IS_EMPTY", resourceCulture);
            }
        }

        internal static string WRITE_RTC_OBJECT_DESCRIPTION {
            get {
                return ResourceManager.GetString("WRITE_RTC_OBJECT_DESCRIPTION", resourceCulture);
            }
        }
    }
}
