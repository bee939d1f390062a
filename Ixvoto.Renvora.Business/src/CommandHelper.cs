/*
 * Builds localized lists of device commands and runs a chosen command against the instruments of
 * one or more networks. GetAllCommands produces the full catalog, sorted by its translated text.
 * GetSiteCommands trims that catalog to the extended commands that the current networks report,
 * using GetNetworkStructure and the shared CommandManager instance. ExecuteCommands sends a
 * command to the selected instruments and turns each numeric result code into a localized message;
 * each success also triggers commandSuccededLogWrite, which writes an activity log entry. Every
 * text lookup goes through DictionaryFacade with the caller's culture code and LexiconSection, and
 * most service proxy failures reach callers as an ApplicationException carrying the localized
 * session-expired text.
 */
#region

using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;
using Ixvoto.Dictionary;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Enums;
using Ixvoto.Trace;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text;

#endregion

namespace Ixvoto.Renvora.Business
{
    /// <summary>
    /// Holds no state apart from one constant, so every call rebuilds its data. GetSiteCommands,
    /// for example, fetches the network structure again and repeats every dictionary lookup of
    /// GetAllCommands on each call.
    /// </summary>
    public static class CommandHelper
    {
        /// <summary>
        /// Section number passed to every DictionaryFacade lookup in this class, so all command
        /// names, result messages and error texts come from that one section.
        /// </summary>
        private const int LexiconSection = 1;

        #region Methods

        /// <summary>
        /// Each entry is keyed by its translated name, so the returned order is alphabetical in the
        /// requested culture rather than the order of the Add calls. A SortedList rejects repeated
        /// keys: if two dictionary items translate to the same text in some culture, Add throws
        /// ArgumentException and the whole call fails. A null key throws ArgumentNullException.
        /// </summary>
        public static IList<SimpleOrExtendedCommand> GetAllCommands(string cultureCode)
        {
            // Uses the default string comparer for string keys, so the sort order follows
            // culture-aware comparison rather than ordinal byte order.
            SortedList<string, SimpleOrExtendedCommand> list = new SortedList<string, SimpleOrExtendedCommand>();
            // The leading space appears only in the sort key and not in the command's own text.
            // Under the default comparer a space usually sorts before letters, so these two
            // entries normally come first in the result, whatever their translation.
            list.Add(" " + DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWERDndOn),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWERDndOn), "1-1"));
            list.Add(" " + DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWERDndOff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWERDndOff), "1-0"));
            // From here on the translated text is used as the key unchanged, so these entries fall
            // into plain alphabetical order among themselves.
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWERP1On),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWERP1On), "2-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWERP1Off),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWERP1Off), "2-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWERP2On),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWERP2On), "3-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWEROff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWEROff), "0-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWEROn),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.POWEROn), "0-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.SETTINGSHour),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.SETTINGSHour), "4-1"));
            // From this entry on, the three-argument constructor also gives each command a numeric
            // Id. GetSiteCommands compares that Id with the ids the networks report. The On and
            // Off forms of one feature share an Id and differ only in the string: HintOn and
            // HintOff both use 0, with "0-1" and "0-0". A feature whose Id is missing here never
            // appears in any site list, even if a network reports it.
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintOn),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintOn), 0, "0-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintOff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintOff), 0, "0-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintP1On),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintP1On), 1, "1-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintP1Off),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintP1Off), 1, "1-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintP2On),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintP2On), 2, "2-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintP2Off),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintP2Off), 2, "2-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageDrinkUsageOn),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageDrinkUsageOn), 3, "3-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageDrinkUsageOff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageDrinkUsageOff), 3, "3-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDStartStop),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDStartStop), 4, "4-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDStartStopOff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDStartStopOff), 4, "4-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageBuzzerOff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageBuzzerOff), 5, "5-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageRingOn),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageRingOn), 6, "6-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageMute),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageMute), 7, "7-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintOne),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintOne), 8, "8-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintTwo),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintTwo), 9, "9-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintThree),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintThree), 10, "10-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintFour),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintFour), 11, "11-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintMute),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintMute), 12, "12-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintMuteOff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHintMuteOff), 12, "12-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOn),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOn), 13, "13-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOnHint),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOnHint), 14, "14-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOnOverWrite),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOnOverWrite), 14, "14-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOff2),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOff2), 15, "15-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOff), 15, "15-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOffHintSafeExtract),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOffHintSafeExtract), 16, "16-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOffHint),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageOffHint), 17, "17-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageDrinkUsageOnBlink),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDMessageDrinkUsageOnBlink), 18, "18-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDScannerRead),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDScannerRead), 20, "20-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuUp),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuUp), 21, "21-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuDown),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuDown), 22, "22-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuRight),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuRight), 23, "23-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuEnter),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuEnter), 24, "24-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1ButtonKey),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1ButtonKey), 25, "25-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuKeyDown),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuKeyDown), 26, "26-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuKeyUp),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDP1MenuKeyUp), 27, "27-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelTubeEmpty),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelTubeEmpty), 28, "28-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPointOfSaleDrinkReset),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPointOfSaleDrinkReset), 38, "38-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelHysteresis),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelHysteresis), 39, "39-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPointOfSaleDrinkDelete),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPointOfSaleDrinkDelete), 40, "40-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPointOfSaleDrinkDeleteAll),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPointOfSaleDrinkDeleteAll), 41, "41-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelCupSensorMute),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelCupSensorMute), 42, "42-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelTubeSensorMute),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelTubeSensorMute), 43, "43-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelCupSensorHysteresis),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelCupSensorHysteresis), 44, "44-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelTubeSensorHysteresis),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDLiquidLevelTubeSensorHysteresis), 45, "45-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTimerRevolve),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTimerRevolve), 46, "46-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTimerHeating),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTimerHeating), 47, "47-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTimerBeverageLevel),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTimerBeverageLevel), 48, "48-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTimerIdle),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTimerIdle), 49, "49-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPointOfSalePriceEnable),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPointOfSalePriceEnable), 50, "50-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPointOfSaleCCTalkEnable),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPointOfSaleCCTalkEnable), 51, "51-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDBrewFlushOn),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDBrewFlushOn), 54, "54-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDBrewFlushOff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDBrewFlushOff), 54, "54-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDBrewSmartLedwithDove),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDBrewSmartLedwithDove), 55, "55-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTubeEmptyOn),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTubeEmptyOn), 56, "56-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTubeEmptyOff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTubeEmptyOff), 56, "56-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDCupSensorOn),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDCupSensorOn), 57, "57-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDCupSensorOff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDCupSensorOff), 57, "57-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTubeSensorOn),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTubeSensorOn), 58, "58-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTubeSensorOff),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDTubeSensorOff), 58, "58-0"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHopperHydrationAgitator),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDHopperHydrationAgitator), 59, "59-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDED1827),
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDED1827), 60, "60-1"));
            // The six pulse channels all reuse one translated text, so the " 1" to " 6" suffix is
            // what keeps the keys unique and lets a user tell the channels apart. Each channel
            // takes two consecutive Ids, On first and then Off: channel 3 is 65 for On and 66 for
            // Off.
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 1",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 1", 61, "61-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 1",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 1", 62, "62-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 2",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 2", 63, "63-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 2",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 2", 64, "64-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 3",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 3", 65, "65-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 3",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 3", 66, "66-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 4",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 4", 67, "67-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 4",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 4", 68, "68-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 5",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 5", 69, "69-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 5",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 5", 70, "70-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 6",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOn) + " 6", 71, "71-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 6",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDPulseOff) + " 6", 72, "72-1"));
            // The six output entries share one translated text with suffixes 1 to 6 and take one
            // Id each, 73 to 78. There is no Off counterpart in this group.
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 1",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 1", 73, "73-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 2",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 2", 74, "74-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 3",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 3", 75, "75-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 4",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 4", 76, "76-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 5",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 5", 77, "77-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 6",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDOutputOn) + " 6", 78, "78-1"));
            // The seven remote command entries work the same way, with suffixes 1 to 7 and Ids 79
            // to 85.
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 1",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 1", 79, "79-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 2",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 2", 80, "80-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 3",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 3", 81, "81-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 4",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 4", 82, "82-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 5",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 5", 83, "83-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 6",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 6", 84, "84-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 7",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOn) + " 7", 85, "85-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOp1) + " 1",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOp1) + " 1", 86, "86-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOp1) + " 2",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOp1) + " 2", 86, "87-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOp1) + " 3",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOp1) + " 3", 86, "88-1"));
            list.Add(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOp1) + " 4",
                new SimpleOrExtendedCommand(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Commands.EXTENDEDRemoteCommandOp1) + " 4", 86, "89-1"));
            // Copies the values out in key order into a new List. Callers get a collection they
            // can edit freely; GetSiteCommands removes entries from it in place.
            IList<SimpleOrExtendedCommand> commands = new List<SimpleOrExtendedCommand>();
            // Enumerating a SortedList yields its pairs in ascending key order, which is what
            // gives the result its alphabetical order.
            foreach (KeyValuePair<string, SimpleOrExtendedCommand> keyValue in list)
            {
                commands.Add(keyValue.Value);
            }
            return commands;
        }
        /// <summary>
        /// Returns every command whose IsExtended is false, plus only those extended commands whose
        /// Id at least one network with instruments reports. The catalog comes from GetAllCommands,
        /// so the result keeps the same alphabetical order.
        /// </summary>
        public static IList<SimpleOrExtendedCommand> GetSiteCommands(string cultureCode)
        {
            // If the structure cannot be fetched, GetNetworkStructure throws ApplicationException
            // and this method stops before doing any other work.
            NetworkStructureDTO structure = GetNetworkStructure(cultureCode);

            // Union of the extended command ids reported by all networks. Each id is stored once,
            // no matter how many networks report it.
            Collection<int> sAndECommandIdLists = new Collection<int>();
            foreach (NetworkDTO network in structure)
            {
                // A network with no instruments is not queried at all and adds no ids.
                if (network.Instruments.Count > 0)
                {
                    Collection<int> eCommandIdList = new Collection<int>();
                    try
                    {
                        // Asks for the extended commands this network supports, passing the
                        // network together with all of its instruments.
                        eCommandIdList = Ixvoto.Business.CommandManager.Instance.GetNetworkExtendedCommands(network, network.Instruments);
                    }
                    catch (ServiceProxyException e)
                    {
                        ApplicationException ex = new ApplicationException(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Errors.SessionExpired));
                        // On a service proxy failure the error is only traced. eCommandIdList is
                        // still the empty collection created above, so this network adds nothing,
                        // and the loop goes on to the next network without the caller being told.
                        Tracer.Trace(TraceLevel.Error, "CommandHelper", "GetSiteCommands", e);
                    }
                    foreach (int item in eCommandIdList)
                    {
                        // Contains is a linear scan, so each check takes time proportional to the
                        // ids collected so far. This keeps duplicates out when several networks
                        // report the same id.
                        if (!sAndECommandIdLists.Contains(item))
                        {
                            sAndECommandIdLists.Add(item);
                        }
                    }
                }
            }
            IList<SimpleOrExtendedCommand> commandList = GetAllCommands(cultureCode);
            // Walks from the end because Remove shifts later items down by one. A forward walk
            // would skip the item that moves into the freed slot.
            for (int i = commandList.Count - 1; i >= 0; i--)
            {
                // Simple commands are kept whatever the networks report; only extended commands
                // are filtered. Example: if networks report ids {4, 13, 4}, the union is {4, 13}.
                // The result then keeps every non-extended entry, both Id 4 entries (StartStop and
                // StartStopOff) and the Id 13 entry, and drops every other extended entry.
                if (commandList[i].IsExtended && !sAndECommandIdLists.Contains(commandList[i].Id))
                {
                    commandList.Remove(commandList[i]);
                }
            }
            // If no network has instruments, or every query failed, the union is empty and only
            // the non-extended commands are returned.
            return commandList;
        }

        /// <summary>
        /// Thin wrapper around the manager call. A service proxy failure is turned into an
        /// ApplicationException with localized text; any other exception type passes through
        /// unchanged.
        /// </summary>
        public static NetworkStructureDTO GetNetworkStructure(string cultureCode)
        {
            try
            {
                return Ixvoto.Business.CommandManager.Instance.GetNetworkStructure();
            }
            catch (ServiceProxyException e)
            {
                ApplicationException ex = new ApplicationException(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Errors.SessionExpired));
                // The trace gets the original exception, with the class type and the current
                // method name taken through reflection.
                Tracer.Trace(TraceLevel.Error, typeof(CommandHelper), System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                // The new exception carries only the localized message and is given no inner
                // exception. The original failure can be found only in the trace.
                throw ex;
            }
        }
        /// <summary>
        /// allNetworks supplies the full network objects that are executed and returned.
        /// selectedNetworks only says which interface ports and which instruments were picked. cmd
        /// is passed to the manager unchanged, and isExtended chooses between the extended and the
        /// simple execution call. The user and group names are used only when a success is logged.
        /// </summary>
        public static NetworkStructureDTO ExecuteCommands(string cultureCode, NetworkStructureDTO allNetworks,
            NetworkStructureDTO selectedNetworks, string[] cmd, bool isExtended,
            string userNameForLogging, string groupNameForLogging)
        {
            // Gets one network per selected network, in the same order as selectedNetworks.
            // Because the whole loop sits in one try block, a failure part way through discards
            // the networks already gathered.
            NetworkStructureDTO resultNetworks = new NetworkStructureDTO();
            try
            {
                foreach (NetworkDTO selectedNet in selectedNetworks)
                {
                    // The selected network is matched to its full counterpart by interface port.
                    // Results are read from this full network, not from the selection.
                    NetworkDTO currentNet = allNetworks.GetSingleNetworkByInterfPort(selectedNet.InterfacePort);

                    // A selected network with no instruments gets no command sent. Its full
                    // network still passes through the result conversion below and is still added
                    // to the result.
                    if (selectedNet.Instruments.Count > 0)
                    {
                        // currentNet is passed by ref, so the manager may replace it. The
                        // conversion loop and the result list use whatever network it leaves
                        // there. Only the selected instruments are passed as targets.
                        if (isExtended)
                            Ixvoto.Business.CommandManager.Instance.ExecuteNetworkExtendedCommand(ref currentNet, selectedNet.Instruments, cmd);
                        else
                            Ixvoto.Business.CommandManager.Instance.ExecuteNetworkCommand(ref currentNet, selectedNet.Instruments, cmd);
                    }
                    // Covers every instrument of the full network, including instruments that were
                    // not selected. Their CommandResult is converted as well if it is not empty.
                    foreach (InstrumentDTO instrument in currentNet.Instruments)
                    {
                        // An empty CommandResult means no code was reported, and it is left empty.
                        if (instrument.CommandResult.Length > 0)
                        {
                            // Parses the raw result code. A value that is not numeric makes
                            // Convert.ToInt32 throw FormatException, which the general catch below
                            // traces and rethrows. Code 2 means success, 0 failure and 1 not
                            // activated, and each is replaced by its localized text.
                            switch (Convert.ToInt32(instrument.CommandResult))
                            {
                                case 2: instrument.CommandResult = DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Web.SuccessCommand);
                                    // Runs once for each instrument that reports 2, and each call
                                    // logs the whole selected network. For example, three selected
                                    // instruments that all succeed produce three log calls, each
                                    // listing all three instruments.
                                    commandSuccededLogWrite(selectedNet, cmd, isExtended, userNameForLogging, groupNameForLogging);
                                    break;
                                case 0: instrument.CommandResult = DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Web.FailedCommand);
                                    break;
                                case 1: instrument.CommandResult = DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Web.NotActivedCommand);
                                    break;
                                // Any other number, such as "5", becomes an empty string, so it is
                                // shown the same way as no result.
                                default: instrument.CommandResult = string.Empty;
                                    break;
                            }
                        }
                    }
                    // The converted network is added after its instruments have been processed, so
                    // callers see messages instead of raw codes.
                    resultNetworks.Networks.Add(currentNet);
                }
             }
            catch (ServiceProxyException e)
            {
                // A service proxy failure on any network ends the whole call. The caller gets only
                // the localized session-expired message, and the original exception stays in the
                // trace.
                ApplicationException ex = new ApplicationException(DictionaryFacade.GetDictionaryItem(cultureCode, LexiconSection, (int)Errors.SessionExpired));
                Tracer.Trace(TraceLevel.Error, typeof(CommandHelper), System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                throw ex;
            }
            catch (Exception e)
            {
                // Any other failure, such as a FormatException from parsing a result code, is
                // traced and then thrown on to the caller.
                Tracer.Trace(TraceLevel.Error, typeof(CommandHelper), System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                throw e;
            }

            return resultNetworks;
        }
        /// <summary>
        /// Writes one activity log entry describing the network and instruments a command was sent
        /// to. The entry is skipped when the command maps to WRRemoteAudit.
        /// </summary>
        private static void commandSuccededLogWrite(NetworkDTO theNet, string[] cmd, bool isExtended,
            string userNameForLogging, string groupNameForLogging)
        {
            // Builds the port, a colon, then each instrument's address and description with no
            // separator between instruments, and a closing semicolon. Example: port "COM3" with
            // instruments (5, "Bar") and (7, "Hall") gives "COM3:5:Bar7:Hall;".
            StringBuilder instrList = new StringBuilder(theNet.InterfacePort);
            instrList.Append(":");
            foreach (InstrumentDTO instr in theNet.Instruments)
            {
                instrList.Append(instr.NetworkAddress);
                instrList.Append(":");
                instrList.Append(instr.Description);
            }
            instrList.Append(";");

            // The activity action is worked out from the raw command array together with the
            // extended flag, so the same cmd values can map to different actions depending on
            // which kind of command was sent.
            ActivityFunctionalityEnumeratedAction actionPerformed = Ixvoto.Business.ActivityLoggingManager.Instance.getActivityActionFromNetCommandCode(cmd, isExtended);
            // Commands that map to WRRemoteAudit produce no log entry; any other action is saved
            // with the user, the group and the instrument text.
            if (actionPerformed != ActivityFunctionalityEnumeratedAction.WRRemoteAudit)
            {
                Ixvoto.Business.ActivityLoggingManager.Instance.SaveData(userNameForLogging, groupNameForLogging, actionPerformed, instrList.ToString());
            }
        }
        #endregion
    }
}
