namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// The group permissions the account settings page shows, by their OperationsObjectsDictionary id.
    /// </summary>
    public enum PermissionType
    {
        GroupsCreation = 1,
        ScheduledJobsCreation = 2,
        NewUsersCreation = 3,
        UsersModification = 4,
        LoadServicesModification = 5,
        LoadServicesErase = 6,
        EquipmentModification = 7,
        EquipmentErase = 8,
        LoadServicesCreation = 9,
        ChannelsModification = 10,
        ChannelsCreation = 11,
        ChannelsErase = 12
    }
}
