namespace Ixvoto.Renvora.Enums
{
    /// <summary>
    /// Labels of the business-common dictionary module (ModuleConstants.BusinessCommon) for the
    /// route checks; {0} in each text is the route id.
    /// </summary>
    public enum BusinessCommonMessages
    {
        RouteTypeNotSpecified = 1,
        RouteBelongsToAnotherReceiver = 2,
        AvailabilityNotExist = 3
    }
}
