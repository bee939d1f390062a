namespace Ixvoto.Enums
{
    /// <summary>
    /// Members number from zero in order, so a default instance is None.
    /// </summary>
    public enum LogicalDataChange
    {
        None,
        Maintenance,
        Naming,
        FieldBus,

        Commission = Maintenance,
        Attributes = Naming,
        ProfibusAddresses = FieldBus,
        // Spelling of the service (042).
        Fieldbus = FieldBus,
        // Names of the web pages: the field bus page saves the devices' profiles, the maintenance
        // page their enabled (commissioned) state.
        Networks = FieldBus,
        NetworkSubLevelEdition = Maintenance,
        // Names and alarm delays, as the naming page saves them.
        AnagraphicAndCommands = Naming
    }
}
