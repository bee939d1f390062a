using System;
using System.Collections.Generic;
using System.Text;

using Ixvoto.Common;
using Ixvoto.DataAcquisition.Engine.DataModels;
using Ixvoto.DataAcquisition.Engine.Drivers;

using Ixvoto.DataAcquisition.Common.Interfaces;

using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;

using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// Rappresenta lo specializzatore delle operazioni di trasformazione dei dati da modello relazianale
    /// a modello ad oggetti per la gestione delle command del RTC
    /// </summary>
    public class RTCProcessor:DataModelProcessor<WriteSpecification>
    {

        #region Constants

        /// <summary>
        /// Prefisso delle command aggiunte automaticamente
        /// </summary>
        private const string COMMAND_ID_PREFIX = "AUTOMATIC_RTC_STEP_#";

        /// <summary>
        /// Prefisso delle variabili di ambiente aggiunte automaticamente
        /// </summary>
        private const string ENVIRONMENT_VARIABLE_ID_PREFIX = "AUTOMATIC_RTC_#";

        /// <summary>
        /// Suffisso delle variabili di ambiente aggiunte automaticamente
        /// </summary>
        private const string ENVIRONMENT_VARIABLE_SUFFIX = "#";

        /// <summary>
        /// Identificativo a stringa del punto di ingresso per tutti i dispositivi per l'apertura,
        /// qualunque sia il tool utilizzato
        /// </summary>
        private const string BEGIN_SEQUENCE_WRITE = "InitSequence";

        /// <summary>
        /// Nome della sequenza di scrittura RTC
        /// </summary>
        private const string SEQUENCE_WRITE_RTC = "SeqInitScrittura RTC";

        //---

        /// <summary>
        /// Nome della colonna riferita al secondo
        /// </summary>
        private const string COLUMN_SECOND = "Second";

        /// <summary>
        /// Nome della colonna riferita al minuto
        /// </summary>
        private const string COLUMN_MINUTE = "Minute";

        /// <summary>
        /// Nome della colonna riferita all'ora
        /// </summary>
        private const string COLUMN_HOUR = "Hour";

        //---

        /// <summary>
        /// Dizionario delle chiavi del foglio riferite ai secondi
        /// </summary>
        private const string SECONDS_IN_KEY = "Seconds";

        /// <summary>
        /// Dizionario delle chiavi del foglio riferite ai minuti
        /// </summary>
        private const string MINUTES_IN_KEY = "Minutes";

        /// <summary>
        /// Dizionario delle chiavi del foglio riferite alle ore
        /// </summary>
        private const string HOURS_IN_KEY = "Hours";

        //---

        /// <summary>
        /// Nome della colonna del giorno
        /// </summary>
        private const string COLUMN_DAY = "Day";

        /// <summary>
        /// Nome della colonna del giorno della settimana
        /// </summary>
        private const string COLUMN_DAY_OF_WEEK = "DayOfWeek";

        /// <summary>
        /// Nome della colonna del mese
        /// </summary>
        private const string COLUMN_MONTH = "Month";

        /// <summary>
        /// Nome della colonna dell'anno
        /// </summary>
        private const string COLUMN_YEAR = "Year";

        //---

        /// <summary>
        /// Chiave delle richieste secondi
        /// </summary>
        private const string SECONDI = "Secondi";

        /// <summary>
        /// Chiave delle richieste minuti
        /// </summary>
        private const string MINUTI = "Minuti";

        /// <summary>
        /// Chiave delle richieste ore
        /// </summary>
        private const string ORE = "Ore";

        /// <summary>
        /// Chiave delle richieste giorno
        /// </summary>
        private const string GIORNO = "Giorno";

        /// <summary>
        /// Chiave delle richieste giorno della settimana
        /// </summary>
        private const string GIORNO_DELLA_SETTIMANA = "Giorno della settimana";

        /// <summary>
        /// Chiave delle richieste mese
        /// </summary>
        private const string MESE = "Mese";

        /// <summary>
        /// Chiave delle richieste anno
        /// </summary>
        private const string ANNO = "Anno";

        //---

        /// <summary>
        /// Identificativo a stringa del punto di uscita per tutti i dispositivi per l'apertura,
        /// qualunque sia il tool utilizzato
        /// </summary>
        private const string END_SEQUENCE_WRITE = "EndSequence";

        /// <summary>
        /// Nome della sequenza di scrittura RTC
        /// </summary>
        private const string SEQUENCE_END_WRITE_RTC = "SeqEndScrittura RTC";

        #endregion


        #region Private members

        #region Collections

        /// <summary>
        /// Rappresenta la lista delle command aggiuntive relative allo spazio di scrittura
        /// </summary>
        private List<TimeWriteArgumentSpecification> cImplicitWriteSpaceCommands;

        /// <summary>
        /// Dizionario tramite il quale risulta possibile determinare gli spazi di aggiornamento
        /// attraverso i quali vengono scritte le componenti temporali dell'oggetto RTC
        /// </summary>
        private Dictionary<uint, List<string>> cComponentsWriteStepCommands;

        #endregion

        #region Support members

        /// <summary>
        /// Identifica lo spazio di aggiornamento relativo all'operazione di apertura
        /// </summary>
        private uint? cBeginSequenceId;

        /// <summary>
        /// Identifica lo spazio di aggiornamento relativo all'operazione di chiusura
        /// </summary>
        private uint? cEndSequenceId;

        #endregion

        #endregion


        #region Construction

        /// <summary>
        /// Costruttore
        /// </summary>
        public RTCProcessor()
        {
            // Keyed by the numeric row id; each entry holds the ordered write steps for that row,
            // including the opening and closing rows.
            this.cComponentsWriteStepCommands = new Dictionary<uint, List<string>>();
            // Filled by CreateWriteStep and emptied into the driver only in
            // CrossReferencesVerification, so it grows across every row handled by this instance.
            this.cImplicitWriteSpaceCommands = new List<TimeWriteArgumentSpecification>();
        }

        #endregion

        #region Static members

        /// <summary>
        /// Inizializza il vettore degli accoppiamenti tra il nome della colonna e la componente temporale
        /// gestita
        /// </summary>
        private static Pair<string, TimeEncode>[] StringTime_Pair = new Pair<string, TimeEncode>[]
        {
            new Pair<string,TimeEncode>(COLUMN_SECOND,TimeEncode.Second),
            new Pair<string,TimeEncode>(COLUMN_MINUTE,TimeEncode.Minute),
            new Pair<string,TimeEncode>(COLUMN_HOUR,TimeEncode.Hour),

            new Pair<string,TimeEncode>(SECONDS_IN_KEY,TimeEncode.Second),
            new Pair<string,TimeEncode>(MINUTES_IN_KEY,TimeEncode.Minute),
            new Pair<string,TimeEncode>(HOURS_IN_KEY,TimeEncode.Hour),

            new Pair<string,TimeEncode>(COLUMN_DAY,TimeEncode.Day),
            new Pair<string,TimeEncode>(COLUMN_DAY_OF_WEEK,TimeEncode.DayOfWeek),
            new Pair<string,TimeEncode>(COLUMN_MONTH,TimeEncode.Month),
            new Pair<string,TimeEncode>(COLUMN_YEAR,TimeEncode.Year),

            new Pair<string,TimeEncode>(SECONDI,TimeEncode.Second),
            new Pair<string,TimeEncode>(MINUTI,TimeEncode.Minute),
            new Pair<string,TimeEncode>(ORE,TimeEncode.Hour),

            new Pair<string,TimeEncode>(GIORNO,TimeEncode.Day),
            new Pair<string,TimeEncode>(GIORNO_DELLA_SETTIMANA,TimeEncode.DayOfWeek),
            new Pair<string,TimeEncode>(MESE,TimeEncode.Month),
            new Pair<string,TimeEncode>(ANNO,TimeEncode.Year)
        };

        #endregion

        #region Support methods

        /// <summary>
        /// Restituisce la richiesta di scrittura della singola componente di data basandosi
        /// sulla componente temporale passata come parametro
        /// </summary>
        /// <param name="aTimeEncode">Tipologia di richiesta</param>
        /// <param name="aId">Identificativo della command</param>
        /// <returns>Un oggetto di richiesta definito, null in caso di errore durante l'elaborazione</returns>
        private EProgram CreateWriteStep(TimeEncode aTimeEncode, string aId)
        {
            // creo e gestisco l'array contenore delle varie componenti temporali
            TimeWriteArgumentSpecification _WriteArgument = new TimeWriteArgumentSpecification();
            // The encoding pattern holds exactly one time component, so each automatic command
            // writes a single field such as Second or Year.
            List<TimeEncode> _EncodingPatternCollection = new List<TimeEncode>();
            _EncodingPatternCollection.Add(aTimeEncode);
            _WriteArgument.EncodingPattern = _EncodingPatternCollection;

            // valorizzo l'argomento di scrittura con l'identificativo univoco
            _WriteArgument.Id = COMMAND_ID_PREFIX + aId;

            // abilito l'opzione di scrittura da tempo reale
            _WriteArgument.LiveTime = true;

            // aggiungo l'identificativo alla collezione degli argomenti da scrivere immediatamente
            this.cImplicitWriteSpaceCommands.Add(_WriteArgument);

            // valorizzo la variabile di ambiente per l'identificazione dello spazio di aggiornamento
            // che provvede alla scrittura della componente del tempo aggiunga
            // che individua l'identificativo della command
            string _EnviromentVariableId = ENVIRONMENT_VARIABLE_ID_PREFIX + _WriteArgument.Id + ENVIRONMENT_VARIABLE_SUFFIX;
            // The id used as a condition is the variable prefix plus the command id, which already
            // carries its own prefix. For row "7" it begins
            // "AUTOMATIC_RTC_#AUTOMATIC_RTC_STEP_#7".
            ECondition _ValueProgramConditions = null;
            // The parse result is judged only through the out value; a null condition is treated
            // as failure whatever the call returns.
            RpnConditionBuilder.TryParseCondition(_EnviromentVariableId, out _ValueProgramConditions);
            if (_ValueProgramConditions is null)
            {
                // The error names the row so the sheet entry can be traced; the caller then
                // reports the time component as not found.
                Error _Error = new Error(Properties.Resources.Cannot_retrieve_environment_variable, _EnviromentVariableId);
                _Error.SheetName = this.MainSheetName;
                _Error.RowName = aId;

                this.AddNotification(_Error);

                // Returning null makes GetItemObject leave _Found false and report the row.
                return null;
            }

            // creo le condizioni per il function 
            List<ECondition> _Conditions = new List<ECondition>();
            // A single condition gates the step, namely the variable tied to this row's command.
            _Conditions.Add(_ValueProgramConditions);

            // creo la command di scrittura aggiunta automaticamente
            EProgram _WriteStep = new EProgram();
            // The program carries only the condition list; the live-time argument queued above
            // supplies the value.
            _WriteStep.ConditionList = _Conditions;

            return _WriteStep;
        }

        /// <summary>
        /// Addiziona definitivamente la sequenza di scrittura comandi per l'ottenimento della data
        /// e ora correnti
        /// </summary>
        /// <param name="aDriver">Oggetto rappresentativo del driver</param>
        private void AddTimeSequence(Driver aDriver)
        {
            // One net command wraps the whole RTC write sequence and is compatible with any tool.
            NetCommandSpecification _NetCommandEntity = new NetCommandSpecification();
            _NetCommandEntity.CompatibleWith = ToolConstants.ANY_ID;

            // definisco la descrizione del comando
            _NetCommandEntity.Description = new DictionaryEntry(Properties.Resources.WRITE_RTC_OBJECT_DESCRIPTION, null);

            // definisco le regole di scrittura
            ECondition _EnviromentVariableCondition = null;
            // The whole sequence exists only when the functionality enablement variable holds; a
            // failed parse leaves the condition null.
            RpnConditionBuilder.TryParseCondition(ConstantsParser.FUNCTIONALITY_ENABLEMENT_VARIABLE,
                out _EnviromentVariableCondition);
            _NetCommandEntity.ExistenceCondition = _EnviromentVariableCondition;

            // definisco la label di riferimento
            _NetCommandEntity.Label = SEQUENCE_WRITE_RTC;

            // definisco la risorsa di appartenenza
            _NetCommandEntity.ResourceId = new Engine.Proxies.ResourceIdProxy(new Ixvoto.BusinessObjects.ResourceId(ToolConstants.ANY_NAME));

            // recupero l'identificativo della velocità di scrittura
            uint _Id = 0;
            // Picks the lowest id not yet used by a net command. With ids 0, 1 and 3 taken, the
            // sequence gets 2.
            while (aDriver.NetCommands.ContainsKey(_Id) == true)
            {
                _Id++;
            }

            // definisco l'identificativo di scrittura
            _NetCommandEntity.Id = _Id;

            // definisco la collezione di richieste associata
            _NetCommandEntity.CommandsSequence = this.BuildSequenceWriteCommands();

            // aggiungo la richiesta al driver
            bool _AddResult = aDriver.AddSpecification<NetCommandSpecification>(_Id, _NetCommandEntity);
        }

        /// <summary>
        /// Costruisce una lista ordinata contente la sequenza di Identificativi delle command da eseguire
        /// per ottenere le chiamate di scrittura per la componente temporale del driver
        /// </summary>
        private List<string> BuildSequenceWriteCommands()
        {
            // The output is ordered as the opening steps, then the component rows in ascending id,
            // then the closing steps.
            List<string> _ResultList = new List<string>();

            // provvede ad ordinare (se lo sono) le richieste di scrittura fisica del RTC
            List<uint> _WriteSchemeIndexOrdered = new List<uint>();
            // The opening and closing rows are left out here because they are placed at fixed ends
            // below, whatever their numeric id.
            foreach (KeyValuePair<uint, List<string>> _CurrentItem in this.cComponentsWriteStepCommands)
            {
                // escludo lo spazio di aggiornamento di apertura e di chiusura
                if ((this.cBeginSequenceId is object == true) &&
                    (this.cBeginSequenceId.Value == _CurrentItem.Key))
                {
                    continue;
                }

                if ((this.cEndSequenceId is object == true) &&
                    (this.cEndSequenceId.Value == _CurrentItem.Key))
                {
                    continue;
                }

                _WriteSchemeIndexOrdered.Add(_CurrentItem.Key);
            }

            // Dictionary enumeration order is not guaranteed, so sorting by row id fixes the write
            // order. Rows 12, 5 and 9 are written as 5, 9, 12.
            _WriteSchemeIndexOrdered.Sort();

            // aggiungo, se presente, il riferimento allo spazio di apertura
            if (this.cBeginSequenceId is object == true)
            {
                // If no opening row was seen, the sequence starts directly with the first
                // component row.
                _ResultList.AddRange(this.cComponentsWriteStepCommands[this.cBeginSequenceId.Value]);
            }

            // aggiungo le richieste di scrittura
            foreach (uint _WriteIndex in _WriteSchemeIndexOrdered)
            {
                // Each row adds its steps in sheet order; component rows add only their own
                // automatic command id.
                _ResultList.AddRange(this.cComponentsWriteStepCommands[_WriteIndex]);
            }

            // aggiungo, se presente, il riferimento allo spazio di chiusura
            if (this.cEndSequenceId is object == true)
            {
                // The closing steps always come last, even when the closing row's id is lower than
                // that of a component row.
                _ResultList.AddRange(this.cComponentsWriteStepCommands[this.cEndSequenceId.Value]);
            }

            // This method is also handed to RTCWriteListOverrider, so it must give the same result
            // each time it is called after all rows are loaded.
            return _ResultList;
        }

        /// <summary>
        /// Ricostruisce la sequenza di chiamate che conduce alla scrittura reale del componente
        /// </summary>
        /// <param name="rMainSheet">Foglio rappresentativo dei dati</param>
        /// <param name="aWriteId">Identificativo della singola command di scrittura</param>
        /// <param name="rImplicitSequence">Collezione delle istruzioni atte alla scrittura, riempita</param>
        private void AddWriteStep(ExcelSheet rMainSheet, string aWriteId, List<string> rImplicitSequence)
        {
            // recupero il contenuto
            string _WriteSequenceColumn = P0435Translator.GetColumns(P0435Functions.COLUMN_4_WRITE_SEQUENCE, this.P0435Version);
            // The column name and separator both depend on P0435Version, so the same sheet text
            // can split differently between versions.
            string _WriteOperandsSeparator = P0435Translator.GetString(P0435Functions.STRING_4_WRITE_OPERATIONS_SEPARATOR, this.P0435Version);

            // spezzo il contenuto per passi atomici di scrittura
            string[] _WriteOperations = rMainSheet.GetElement(_WriteSequenceColumn, aWriteId).Split(
                new string[] { _WriteOperandsSeparator }, StringSplitOptions.RemoveEmptyEntries);
            // RemoveEmptyEntries drops empty pieces, so a trailing or doubled separator adds no
            // empty step, and an empty cell adds nothing.
            foreach (string _Operation in _WriteOperations)
            {
                rImplicitSequence.Add(_Operation);
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Carica tutti i riferimenti di scrittura specifici per la gestione del RTC
        /// </summary>
        /// <param name="mainSheet">Foglio dati di riferimento, quello che fa da lista in input</param>
        /// <param name="itemId">Identificativo della riga</param>
        /// <param name="itemObject">Oggetto che verrà impostato a null in caso di fallimento della collezione dati</param>
        /// <returns>Esito dell'operazione</returns>
        protected override bool GetItemObject(ExcelSheet mainSheet, string itemId, out WriteSpecification itemObject)
        {
            // Any error set below is reported once at the end with sheet, column and row filled
            // in.
            Error _Error = null;

            // Opening and closing rows, and failed rows, return with itemObject still null; only
            // component rows produce a WriteSpecification.
            itemObject = null;

            // valorizzo le variabili di supporto con il contenuto attuale della richiesta
            List<string> _OperationList = new List<string>();
            bool _BeginSequenceCommand = false;
            bool _EndSequenceCommand = false;

            // verifico se il RTC sheet è abilitato
            if (!CompilerConfiguration.UseRTCSheet.Value)
            {
                // With the RTC sheet disabled every row is accepted and nothing is recorded.
                return true;
            }

            // recupero l'elemento temporale di riferimento
            string _TemporalElement = mainSheet.GetElement(DataModelConstants.FUNCTION_GROUP, itemId);

            // valuto se è il caso di apertura della sequenza di scrittura
            if (_TemporalElement == BEGIN_SEQUENCE_WRITE || _TemporalElement == SEQUENCE_WRITE_RTC)
            {
                // The opening row accepts either the generic entry name or the RTC-specific one.
                // Its steps come from the write sequence cell, not from an automatic command.
                this.AddWriteStep(mainSheet, itemId, _OperationList);

                _BeginSequenceCommand = true;
            }
            else
            {
                // valuto se è il caso di ricostruire il punto di chiusura
                if (_TemporalElement == END_SEQUENCE_WRITE || _TemporalElement == SEQUENCE_END_WRITE_RTC)
                {
                    // The closing row works the same way, using the exit name or the RTC-specific
                    // closing name.
                    this.AddWriteStep(mainSheet, itemId, _OperationList);

                    _EndSequenceCommand = true;
                }
                else
                {
                    // valorizzo la classificazione del valore riferito sull'elemento dati
                    bool _Found = false;

                    // iterazioni attraverso l'associazione tra le colonne del foglio dati e le
                    // componenti temporali valide, ricostruzione della nuova sequenza di scrittura
                    // temporali
                    foreach (Pair<string, TimeEncode> _TimeColumn in DriverGenerator.Processors.RTCProcessor.StringTime_Pair)
                    {
                        // Names are compared exactly, with case, against English column names,
                        // English plural keys and Italian keys. All three groups map onto the same
                        // seven components.
                        if (_TimeColumn.FirstItem == _TemporalElement)
                        {
                            // creazione del nuovo oggetto di richiesta scrittura
                            itemObject = new WriteSpecification();

                            // creazione dell'identificativo univoco per la command di scrittura
                            itemObject.Id = COMMAND_ID_PREFIX + itemId;

                            // aggiungo l'identificativo alla collezione delle richieste di 
                            // implicita scrittura dello spazio di aggiornamento
                            _OperationList.Add(itemObject.Id);

                            // valorizzo la richiesta di scrittura
                            EProgram _WriteStep = this.CreateWriteStep(_TimeColumn.SecondItem, itemId);
                            if (_WriteStep is object)
                            {
                                // A failed CreateWriteStep has already reported its own error, and
                                // this row also gets a time-component error.
                                _Found = true;

                                itemObject.ValueBuildingProgram = _WriteStep;
                            }

                            // Only the first matching name is used.
                            break;
                        }
                    }

                    // individuata una possibile inconsistenza
                    if (!_Found)
                    {
                        _Error = new Error(Properties.Resources.Cannot_retrieve_time_component, _TemporalElement);
                    }
                }
            }

            // The id check runs for opening, closing and component rows, so every kind of row must
            // have an unsigned decimal id.
            if (_Error is null == true)
            {
                // verifica della consistenza della chiave
                uint? _CodeId = Ixvoto.Common.StringConversions.FromUnsignedDecimalToUInt32(itemId);
                if (!_CodeId.HasValue)
                {
                    _Error = new Error(Properties.Resources.Elemet_is_not_identified_as_a_valid_uint, itemId);
                }
                else
                {
                    uint _Id = _CodeId.Value;

                    // verifico che non sia già presente in lista
                    if (this.cComponentsWriteStepCommands.ContainsKey(_Id))
                    {
                        // A repeated id is rejected, and the first row with that id keeps its
                        // steps.
                        _Error = new Error(Properties.Resources.Elemet_is_not_identified_as_a_valid_uint, itemId);
                    }
                    else
                    {
                        // associo la lista dei passi di scrittura implicita
                        this.cComponentsWriteStepCommands.Add(_Id, _OperationList);

                        // se è uno spazio di apertura ne aggiorno il contenuto
                        if (_BeginSequenceCommand == true)
                        {
                            // Another opening row with a new id replaces this reference. Its
                            // earlier entry stays in the dictionary and is then sorted in among
                            // the component rows.
                            this.cBeginSequenceId = _Id;
                        }

                        // se è uno spazio di chiusura ne aggiorno il contenuto
                        if (_EndSequenceCommand == true)
                        {
                            this.cEndSequenceId = _Id;
                        }
                    }
                }
            }

            // gestico l'errore
            if (_Error is null == false)
            {
                // The column reported is always the main search column, whatever field caused the
                // error.
                _Error.SheetName = this.MainSheetName;
                _Error.ColumnName = this.MainColumnIndex;
                _Error.RowName = itemId;

                this.AddNotification(_Error);
                // False marks only this row as failed, and nothing from it is recorded in the
                // dictionary.
                return false;
            }


            return true;
        }

        /// <summary>
        /// Costruisce l'oggetto visto come richiesta di scrittura RTC e addiziona le command per il workaround
        /// necessario all'addressing
        /// </summary>
        /// <param name="mainSheet">Foglio di lavoro di riferimento, fa da sorgente per tutte le informazioni iniziali</param>
        /// <param name="item">Oggetto dati da riempire</param>
        /// <param name="itemId">Indice di riga rappresentativo dell'oggetto dati</param>
        /// <returns>Esito dell'operazione</returns>
        protected override bool SpecializedBuilItem(ExcelSheet mainSheet, WriteSpecification item, string itemId)
        {
            Boolean _Result = true;

            // verifico se il RTC sheet è abilitato
            if (!CompilerConfiguration.UseRTCSheet.Value)
            {
                return true;
            }

            // verifico l'addressing
            ValueAccessCoordinatesProcessor _ValueAccessCoordinatesProcessor =
                new ValueAccessCoordinatesProcessor(mainSheet, itemId, item, CompilerConfiguration.CompilingProtocol, P0435Version,  CompilerConfiguration.IgnoreModbusREV.Value, true);
            // &= keeps an earlier failure even if the addressing check later succeeds.
            _Result &= _ValueAccessCoordinatesProcessor.Run();

            // aggiungo le segnalazioni
            AddNotificationRange(_ValueAccessCoordinatesProcessor.NotificationList);

            // verifica sulla gestione dell'addressing: tutti gli elementi temporali RTC
            // vengono compilati come uchar, quindi 1 byte
            if (item.ValueAccessCoordinates is null == true || 
                item.ValueAccessCoordinates.BitCount != 8)
            {
                // RTC time components are compiled as one byte each, so any bit count other than
                // 8, or missing coordinates, rejects the row.
                Error _Error = new Error(Properties.Resources.All_time_components_must_share_a_single_byte_array_encoding);
                _Error.SheetName = mainSheet.SheetName;
                _Error.RowName = itemId;

                this.AddNotification(_Error);

                // This check failing overrides the result of the addressing run.
                return false;
            }

            return _Result;
        }

        /// <summary>
        /// Aggiunge le command implicite per l'effettuazione concreta della scrittura del tempo
        /// </summary>
        /// <param name="driver">Oggetto corrente</param>
        /// <returns>Esito dell'operazione</returns>
        protected override bool CrossReferencesVerification(Driver driver)
        {
            // verifico se il RTC sheet è abilitato
            if (!CompilerConfiguration.UseRTCSheet.Value)
            {
                return true;
            }

            // aggiungo le command implicite necessarie
            foreach (TimeWriteArgumentSpecification _ImplicitCommand in this.cImplicitWriteSpaceCommands)
            {
                // The description is set here rather than at creation, so every queued command
                // gets the same text.
                _ImplicitCommand.Description = new DictionaryEntry(Properties.Resources.IMPLICIT_RTC_WRITING_STEP_DESCRIPTION, null);

                // Zero is passed as the key for every implicit command.
                bool _Result = driver.AddSpecification<WriteArgumentSpecification>(0u, _ImplicitCommand);
                if (_Result == false)
                {
                    Error _Error = new Error(Properties.Resources.CANNOT_ADD_IMPLICIT_COMMAND, _ImplicitCommand.Id);
                    _Error.SheetName = MainSheetName;

                    this.AddNotification(_Error);

                    // Stops at the first command that cannot be added; commands already added stay
                    // in the driver.
                    return false;
                }
            }

            // assegno l'oggetto a quanto atteso per la gestione della sequenza di override
            CompilerConfiguration.RTCOverrider = new RTCWriteListOverrider(this.BuildSequenceWriteCommands);

            // The overrider is given the method itself, not a list, so the sequence is built when
            // it is asked for.
            return true;
        }

        #endregion

        #region Specialized properties

        /// <summary>
        /// Recupera l'identificativo della colonna di ricerca
        /// </summary>
        protected override string MainColumnIndex
        {
            // Rows are looked up and reported by this column.
            get { return DataModelConstants.COLUMN_WIRE_DSP_ID; }
        }

        /// <summary>
        /// Recupera la mappatura chiave/colonna relativa al foglio principale
        /// </summary>
        protected override string[] CommonPropertiesMap
        {
            get
            {
                // Calling code must not ask this processor for a shared property map; any access
                // throws.
                throw new Exception(Properties.Resources.RTC_DOES_NOT_SUPPORTS_EXTERNAL_MAPS);
            }
        }

        /// <summary>
        /// Recupera il nome del foglio principale da esaminare
        /// </summary>
        protected override string MainSheetName
        {
            // RTC rows live on the write sheet, which is also the sheet named in errors.
            get { return DataModelConstants.SHEET_WRITE; }
        }

        #endregion
    }
}
