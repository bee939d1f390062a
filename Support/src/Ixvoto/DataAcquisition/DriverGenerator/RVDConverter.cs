/*
 * Turns an RVD panel configuration into numbered driver definition lines. Convert parses one live
 * XML file through a table of handlers keyed by element name. The handlers fill one RVDLegacy per
 * PCM entry, holding general settings, elements and buttons, and they share the current panel,
 * element and button through instance fields. Optional per-PCM ini files then add element friendly
 * names. BuildLines groups PCMs whose settings are equal so that each distinct value becomes one
 * line tagged with its PCM list. It adds three fixed lines, numbers every line, and joins fields
 * with "*-*" and lines with CRLF.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using Ixvoto.Common;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator {
    /// <summary>
    /// Converts RVD panel configuration into driver definition lines.
    /// </summary>
    public class RVDConverter {
        #region Fields

        /// <summary>
        /// Used both as the handler key that starts a nested element parse and as the prefix
        /// ParseNodes puts on that parse's child keys, giving for example "Element.Code".
        /// </summary>
        private const String ElementTag = "Element";
        private const String ButtonTag = "Button";

        private const String Tab = "\t";
        /// <summary>
        /// Separator JoinLines places between output lines, with none after the last.
        /// </summary>
        private const String NewLine = "\r\n";

        /// <summary>
        /// Fixed lines added verbatim after the timing lines and before the button lines.
        /// BuildLines numbers them like every other line.
        /// </summary>
        private const String InitializationLine = "initialization\tinitialization\t\t\t\t\t\t\tFIX(1)\tWrite(w_SetRVDTimeout);Write(rvd_lockKeyboardAndAutorepeat);Write(rvd_autorepeat)\tWrite(rvd_releaseKeyboardAndAutorepeat);Write(default_autorepeat);Write(w_ResetTimeOut)";
        private const String RefresherLine = "refresher\trefresher\t\t\t300\t\t\t\tFIX(1)\tWrite(w_SetRVDTimeout);\t";
        private const String BufferDisplayLine = "bufferdisplay\tbufferdisplay\t\t\t\t\t\t\tFIX(1)\tSET(BUFFERDISPLAY)=Client(bufferdisplay)\t";
        #endregion


        // GI number read from the PCM entry.
        private Int32 giNumber;

        // Panel currently being filled while parsing.
        private RVDLegacy currentLegacy;

        // Element currently being filled while parsing.
        private RVDElement currentElement;

        // Button currently being filled while parsing.
        private RVDButton currentButton;

        // PCM numbers in the order they were read.
        private List<Int32> pcmOrder = new List<Int32>();

        // Panels by PCM number.
        private Dictionary<Int32, RVDLegacy> legacies = new Dictionary<Int32, RVDLegacy>();

        // Output lines.
        private List<String> lines = new List<String>();

        // XML handlers keyed by the dotted element path.
        private Dictionary<String, XmlHandler> handlers;


        /// <summary>
        /// Created once, the first time BuildLines needs them, and shared by every instance. They
        /// only wrap the static GetButtons and GetElements.
        /// </summary>
        private static Provider<RVDButton> buttonProvider;
        private static Provider<RVDElement> elementProvider;
        #region Construction and Initialization

        /// <summary>
        /// Standard constructor for the class.
        /// </summary>
        public RVDConverter() {
            // The handler table must exist before Convert runs, because ParseNodes indexes it for
            // every start element.
            RegisterHandlers();
        }



        #endregion

        #region Conversion

        /// <summary>
        /// Converts RVD information if possible the contents of the specified folder.
        /// </summary>
        /// <param name="folder">The folder to inspect for RVD files.</param>
        /// <returns>
        /// The result of the conversion.  
        /// </returns>
        public String Convert(String folder) {
            // GetFiles throws if the folder does not exist; otherwise the pattern matches any file
            // name ending in RVDLive.xml.
            DirectoryInfo directory = new DirectoryInfo(folder);
            FileInfo[] liveFiles = directory.GetFiles("*RVDLive.xml");
            // Only a folder with exactly one live file is parsed. With none or several, no panels
            // are read and the output holds only the three fixed lines, numbered 1 to 3.
            if (liveFiles.Length == 1) {
                // Any parse problem, such as an unreadable number, stops parsing at once and is
                // reported as a missing license instead of producing lines.
                if (ReadLiveFile(liveFiles[0].FullName)) {
                    // This is not a system with RVD license
                    return "No RVD license is present";
                }
            }


            // Ini files are looked up only for PCMs found by the parse, so this has to run after
            // ReadLiveFile.
            this.ReadIniFiles(folder);


            // BuildLines leaves the finished, numbered lines in the lines field, which the next
            // step joins with CRLF.
            this.BuildLines();

            String result = JoinLines(lines);
            return result;
        }

        // Returns true when the file could not be read without problems.
        private Boolean ReadLiveFile(String xmlFile) {
            XmlReader reader = XmlReader.Create(xmlFile);
            // Moves past the root start tag, so ParseNodes begins on the first node inside the
            // root. XmlReader throws here if the document does not start with an element.
            reader.ReadStartElement();
            return this.ParseNodes(reader, null);
        }

        // Dispatches each start element to the handler registered for its dotted path.
        private Boolean ParseNodes(XmlReader reader, String parentName) {
            Boolean problems = false;
            Boolean finished = false;

            // A null parent marks the top-level pass, where keys are bare element names. A parent
            // such as "Element" becomes "Element." so the child Code yields the key
            // "Element.Code".
            if (parentName == null) {
                parentName = String.Empty;
            }
            else {
                parentName += ".";
            }

            // On entry the reader already sits on a node that must be examined: the root's first
            // child, or the Element or Button start tag in a nested parse. Skipping the first Read
            // keeps that node from being passed over.
            Boolean skipRead = true;

            while (skipRead || reader.Read()) {
                skipRead = false;
                // IsStartElement calls MoveToContent, so whitespace is skipped and end tags, text
                // and other nodes are simply passed by.
                if (!reader.IsStartElement()) {
                    continue;
                }
                // Only one level of prefix is ever applied. Grandchildren in a nested parse
                // therefore get keys like "Element.Sub" and match only if registered that way.
                String key = parentName + reader.Name;

                // An unregistered start element falls through to Read, which steps into its
                // children. This lets registered elements at any depth below it still be reached
                // in document order.
                if (this.handlers.ContainsKey(key)) {
                    // A handler consumes its element, so the reader is left on the following node.
                    // A nested parse instead leaves it after the Element or Button child that
                    // ended that parse.
                    this.handlers[key](reader, ref problems, ref finished);

                    // Problems end every level of parsing at once. finished is set only by the
                    // BitmapOff and Filename handlers, so it ends just the nested Element or
                    // Button pass. The top-level pass runs until Read reaches the end of the
                    // document.
                    if (problems || finished) {
                        break;
                    }
                    // The handler already moved the reader to the next node, so another Read would
                    // skip that node.
                    skipRead = true;
                }
            }
            return problems;

        }

        // PCM entry
        private void OnPcm(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // ReadElementContentAsString leaves the reader on the node after the end tag. The text
            // must hold at least 8 characters, or Substring throws ArgumentOutOfRangeException.
            String text = reader.ReadElementContentAsString();

            // Get the GI divider and PCM
            String giText = text.Substring(0, 4);
            // The first four characters give the GI number and the next four the PCM number. Only
            // the last PCM entry read sets giNumber, which BuildLines and ReadIniFiles use for
            // every PCM.
            String pcmText = text.Substring(4, 4);
            UInt32? gi = StringConversions.FromUnsignedDecimalToUInt32(giText);

            if (gi.HasValue) {
                this.giNumber = (Int32)gi.Value;
            }
            else {
                limitsProblems = true;
            }

            UInt32? pcm = StringConversions.FromUnsignedDecimalToUInt32(pcmText);
            if (pcm.HasValue) {
                // Each PCM entry starts a new panel. Every later background, element and button
                // entry attaches to it until the next PCM entry. Those handlers dereference
                // currentLegacy, so a PCM entry must come first.
                this.currentLegacy = new RVDLegacy();
                this.currentLegacy.General.Policarbonate = (Int32)pcm.Value;
                this.pcmOrder.Add((Int32)pcm.Value);
                // Dictionary.Add throws ArgumentException when the same PCM number appears twice.
                // pcmOrder and legacies are always filled together, so they hold the same PCMs.
                this.legacies.Add((Int32)pcm.Value, this.currentLegacy);
                limitsProblems = false;
            }
            else {
                limitsProblems = true;
            }
        }

        //
        private void OnBackgroundImage(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/General/Background image
            String image = reader.ReadElementContentAsString();
            // Strings are stored as read, with no number check, so this handler never sets
            // limitsProblems.
            this.currentLegacy.General.BackgroundImage = image;
        }


        //
        private void OnLeft(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/general/left
            this.currentLegacy.General.Left = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnTop(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/general/top
            this.currentLegacy.General.Top = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnBlinkTime(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/general/blink time
            this.currentLegacy.General.BlinkTime = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnKeyPressTime(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/general/key press time
            this.currentLegacy.General.KeyPressTime = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnOffsetX(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/general/offsetx
            this.currentLegacy.General.OffsetX = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnOffsetY(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/general/offsety
            this.currentLegacy.General.OffsetY = ReadInt32(reader, ref limitsProblems);
        }

        //
        private void OnElement(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/element (enter sub loop) and add to collection
            this.currentElement = new RVDElement();
            // Runs a nested parse for the element's children and copies its problem flag up. A
            // problem inside the element therefore also stops the top-level pass.
            limitsProblems = ParseNodes(reader, ElementTag);
        }


        //
        private void OnElementCode(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // If Code is not a number it becomes 0 with the problem flag set, and parsing stops
            // after this handler.
            this.currentElement.Code = ReadInt32(reader, ref limitsProblems);
            // The element is registered under its code as soon as Code is read. The X, Y and
            // bitmap handlers fill the same currentElement afterwards. A repeated code in one PCM
            // makes Dictionary.Add throw.
            this.currentLegacy.Elements.Add(this.currentElement.Code, this.currentElement);
        }


        //
        private void OnElementX(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/element/x
            this.currentElement.X = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnElementY(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/element/y
            this.currentElement.Y = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnElementBitmapOn(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/element/bitmapon
            this.currentElement.BitmapOn = reader.ReadElementContentAsString();
        }

        //
        private void OnElementBitmapOff(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/element/bitmapoff
            this.currentElement.BitmapOff = reader.ReadElementContentAsString();
            // BitmapOff closes the nested parse, so any element child that follows it is seen only
            // by the outer pass, where the "Element." keys do not match.
            finished = true; // finished  with element
        }

        //
        private void OnButton(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/button	(enter sub loop) and add to collection
            this.currentButton = new RVDButton();
            // The nested parse for a button works like the one for an element, but it ends on the
            // Filename child.
            limitsProblems = ParseNodes(reader, ButtonTag);
        }


        //
        private void OnButtonCode(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            this.currentButton.Code = ReadInt32(reader, ref limitsProblems);
            // Like element codes, a repeated button code within one panel makes Dictionary.Add
            // throw.
            this.currentLegacy.Buttons.Add(this.currentButton.Code, this.currentButton);
        }


        //
        private void OnButtonX(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/button/x
            this.currentButton.X = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnButtonY(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/button/y
            this.currentButton.Y = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnButtonWidth(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/button/width
            this.currentButton.Width = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnButtonHeight(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/button/height
            this.currentButton.Height = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnButtonFunction(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/button/function
            this.currentButton.Function = ReadInt32(reader, ref limitsProblems);
        }


        //
        private void OnButtonFilename(XmlReader reader, ref Boolean limitsProblems, ref Boolean finished) {
            // Cdb/button/filename   (not all buttons have a graphic associated)
            String filename = reader.ReadElementContentAsString();
            this.currentButton.Filename = filename;
            // A button with no Filename child never sets finished. Its nested parse then keeps
            // consuming the document until a problem occurs or the document ends.
            finished = true; // finished  with button
        }


        /// <summary>
        /// Keys must equal what ParseNodes builds: the bare element name at the top level, or tag
        /// plus "." plus name inside a nested parse. Dictionary.Add rejects a key registered twice.
        /// </summary>
        private void RegisterHandlers() {
            this.handlers = new Dictionary<String, XmlHandler>();
            // The top-level pass compares this whole dotted string with reader.Name of each start
            // element.
            this.handlers.Add("616.Config.Hardware.PC.PCM1", new XmlHandler(this.OnPcm));

            this.handlers.Add("616.Config.CDB.BackGround.BackgroundImage", new XmlHandler(this.OnBackgroundImage));
            this.handlers.Add("616.Config.CDB.BackGround.X", new XmlHandler(this.OnLeft));
            this.handlers.Add("616.Config.CDB.BackGround.Y", new XmlHandler(this.OnTop));
            this.handlers.Add("616.Config.CDB.BackGround.BlinkTime", new XmlHandler(this.OnBlinkTime));
            this.handlers.Add("616.Config.CDB.BackGround.KeyPressTime", new XmlHandler(this.OnKeyPressTime));
            this.handlers.Add("616.Config.CDB.BackGround.OffsetX", new XmlHandler(this.OnOffsetX));
            this.handlers.Add("616.Config.CDB.BackGround.OffsetY", new XmlHandler(this.OnOffsetY));

            // The bare "Element" and "Button" keys start a nested parse, and the child keys carry
            // the tag as prefix. Both sets must match what ParseNodes builds for the given
            // parent.
            this.handlers.Add(ElementTag, new XmlHandler(this.OnElement));
            this.handlers.Add(ElementTag + ".Code", new XmlHandler(this.OnElementCode));
            this.handlers.Add(ElementTag + ".X", new XmlHandler(this.OnElementX));
            this.handlers.Add(ElementTag + ".Y", new XmlHandler(this.OnElementY));
            this.handlers.Add(ElementTag + ".BitmapOn", new XmlHandler(this.OnElementBitmapOn));
            this.handlers.Add(ElementTag + ".BitmapOff", new XmlHandler(this.OnElementBitmapOff));

            this.handlers.Add(ButtonTag, new XmlHandler(this.OnButton));
            this.handlers.Add(ButtonTag + ".Code", new XmlHandler(this.OnButtonCode));
            this.handlers.Add(ButtonTag + ".X", new XmlHandler(this.OnButtonX));
            this.handlers.Add(ButtonTag + ".Y", new XmlHandler(this.OnButtonY));
            this.handlers.Add(ButtonTag + ".Width", new XmlHandler(this.OnButtonWidth));
            this.handlers.Add(ButtonTag + ".Height", new XmlHandler(this.OnButtonHeight));
            this.handlers.Add(ButtonTag + ".Function", new XmlHandler(this.OnButtonFunction));
            this.handlers.Add(ButtonTag + ".Filename", new XmlHandler(this.OnButtonFilename));
        }

        //
        private static Int32 ReadInt32(XmlReader reader, ref Boolean problems) {
            // Reads and consumes the whole element, then parses its text as a signed decimal.
            String text = reader.ReadElementContentAsString();
            Int32? value = StringConversions.FromSignedDecimalToInt32(text);

            if (value.HasValue) {
                return value.Value;
            }
            // An unparseable value yields 0 and sets the flag, which makes ParseNodes stop after
            // the current handler returns.
            problems = true;
            return 0;
        }


        // Reads the ini file of each PCM, if present, to pick up element names.
        private void ReadIniFiles(String folder) {
            // Visits the PCMs in dictionary key order, not pcmOrder, which does not matter here
            // because each PCM is handled alone.
            foreach (Int32 pcm in this.legacies.Keys) {
                RVDLegacy legacy = this.legacies[pcm];
                // The ini name is the GI number followed by the PCM number, with no separator and
                // no extension. For example, GI 12 and PCM 3 give folder\123.
                String iniFilename = String.Format("{0}{1}", this.giNumber, pcm);
                iniFilename = folder + @"\" + iniFilename;

                // A missing or unparseable ini file leaves that PCM's elements without friendly
                // names, so GetElementStrings falls back to the bit number.
                if (!File.Exists(iniFilename)) {
                    continue;       // No point going on.
                }

                IniFile ini = IniParser.ParseFile(iniFilename);

                if (ini == null) {
                    continue;
                }


                ApplyIni(legacy, ini);
            }
        }


        //
        private static void ApplyIni(RVDLegacy rvd, IniFile ini) {
            // Only the BUTTON_ELEMENT section is used. A file without it changes nothing.
            IniSection section = ini.GetSection("BUTTON_ELEMENT");
            if (section != null) {
                ApplyFriendlyNames(rvd, section, true);
            }
        }


        //
        private static void ApplyFriendlyNames(RVDLegacy rvd, IniSection section, Boolean elementIsInSection) {
            // Look for comment in ini and match to properties
            foreach (KeyValuePair<String, String> entry in section.Values) {
                // Each key is taken as an element code. Keys that are not signed decimals are
                // skipped.
                Int32? code = StringConversions.FromSignedDecimalToInt32(entry.Key);
                if (!code.HasValue) {
                    continue;
                }
                String name = null;

                // The name is the last comma-separated field that is still non-empty after tabs
                // are removed. For example, "1,\tLamp\t," splits into "1", "\tLamp\t" and "".
                // Reversed, the empty field is skipped and "Lamp" is taken. Spaces are kept.
                String[] parts = entry.Value.Split(',');
                Array.Reverse(parts);
                foreach (String part in parts) {
                    String cleaned = part.Replace("\t", "");
                    if (!String.IsNullOrEmpty(cleaned)) {
                        name = cleaned;
                        break;
                    }
                }
                // A value whose fields are all empty or tabs supplies no name.
                if (name == null) {
                    continue;
                }
                //
                if (elementIsInSection) {
                    Int32 elementCode = code.Value;
                    // A code with no matching element in this PCM is ignored, so the ini may list
                    // more codes than the live file holds.
                    if (rvd.Elements.ContainsKey(elementCode)) {
                        RVDElement element = rvd.Elements[elementCode];
                        element.FriendlyName = name;
                    }
                }
            }
        }

        //
        private void BuildLines() {
            // All paths use the GI number from the live file. For example, GI 12 gives "/U_GI12/".
            String pathname = @"/U_GI" + this.giNumber.ToString() + "/";
            // General settings may differ per PCM, so PCMs with equal settings share one line.
            this.AddSharedLines<RVDGeneral>(GetGenerals(this.legacies), AreBackgroundsEqual, GetBackgroundStrings, null, 0, pathname);

            this.AddSharedLines<RVDGeneral>(GetGenerals(this.legacies), AreTimingsEqual, GetTimingStrings, null, 0, pathname);



            // The three fixed lines always come between the timing lines and the button lines,
            // whatever was parsed.
            this.lines.Add(InitializationLine);
            this.lines.Add(RefresherLine);
            this.lines.Add(BufferDisplayLine);


            if (buttonProvider == null) {
                buttonProvider = new Provider<RVDButton>(GetButtons);
            }

            List<Dictionary<Int32, RVDButton>> buttons;
            Int32 maximumButtonCode;

            // Yields one PCM-to-button dictionary per distinct button code, plus the highest
            // button code seen, which is passed on to ButtonPostStringer.
            SplitByCode(this.legacies, buttonProvider, out buttons, out maximumButtonCode);

            foreach (Dictionary<Int32, RVDButton> button in buttons) {
                // Each button code gets its own grouping, so a button that differs between PCMs
                // yields one line per distinct variant.
                this.AddSharedLines<RVDButton>(button, AreButtonsEqual, GetButtonStrings, ButtonPostStringer, maximumButtonCode, pathname);
            }


            if (elementProvider == null) {
                elementProvider = new Provider<RVDElement>(GetElements);
            }

            List<Dictionary<Int32, RVDElement>> elements;
            Int32 maximumElementCode;
            // The element maximum sets the offset of the second mask in ElementPostStringer, so it
            // is computed across all PCMs, not per element.
            SplitByCode(this.legacies, elementProvider, out elements, out maximumElementCode);

            foreach (Dictionary<Int32, RVDElement> element in elements) {
                // Element bitmap paths use this literal prefix instead of the GI path given to
                // buttons and backgrounds.
                this.AddSharedLines<RVDElement>(element, AreElementsEqual, GetElementStrings, ElementPostStringer, maximumElementCode, "[Element directory]");
            }


            List<String> converted = new List<String>();
            Int32 lineNumber = 1;
            // Every line gets its 1-based number as a leading field. For example, the first line
            // becomes "1*-*" followed by its fields.
            foreach (String line in this.lines) {
                List<String> list = new List<String>();
                list.Add(lineNumber.ToString());
                list.Add(line);
                converted.Add(JoinFields(list));

                lineNumber++;
            }
            // The numbered list replaces the raw lines, and Convert joins it.
            this.lines = converted;
        }

        /// <summary>
        /// Groups the PCMs in pcms by equal values and writes one joined line per group. Each line
        /// holds the stringer fields, then a PCM tag, then any post-stringer fields.
        /// </summary>
        private void AddSharedLines<T>(Dictionary<Int32, T> pcms, Equalizer<T> equalizer, Stringer<T> stringer, PostStringer<T> postStringer, Int32 maximumCode, String pathname) {
            List<Pair<T, List<Int32>>> shared = new List<Pair<T, List<Int32>>>();

            //
            foreach (Int32 pcm in this.pcmOrder) {
                if (!pcms.ContainsKey(pcm)) {
                    continue;
                }
                T builder = pcms[pcm];
                Boolean matched = false;
                foreach (Pair<T, List<Int32>> pair in shared) {
                    // Each PCM is compared only with each group's first member. That member's
                    // value is what gets written for the whole group.
                    if (equalizer(builder, pair.FirstItem)) {
                        pair.SecondItem.Add(pcm);
                        matched = true;
                        break;
                    }
                }
                if (!matched) {
                    Pair<T, List<Int32>> item = new Pair<T, List<Int32>>(builder, new List<Int32>());
                    item.SecondItem.Add(pcm);
                    shared.Add(item);
                }
            }

            foreach (Pair<T, List<Int32>> item in shared) {
                List<String> builder = new List<String>();
                builder.AddRange(stringer(item.FirstItem, pathname));

                // "!A!" is written when only one group formed among the PCMs in pcms. Otherwise
                // the group's PCMs are listed. For example, PCMs 1, 2 and 3 with 1 and 3 equal
                // give two lines ending "[1,3]" and "[2]".
                if (shared.Count == 1) {
                    builder.Add("!A!");
                }
                else {
                    builder.Add(FormatPcmList(item.SecondItem));
                }


                // Buttons and elements add extra lines.
                if (postStringer != null) {
                    List<String> returner = postStringer(item.FirstItem, maximumCode);
                    builder.AddRange(returner);
                }


                // An empty pcms yields no groups and so adds no line.
                String fileCode = JoinFields(builder);
                this.lines.Add(fileCode);
            }
        }
        /// <summary>
        /// Turns per-PCM tables into per-code tables. Each distinct code, in first-seen order, gets
        /// a dictionary from PCM number to that PCM's entry. maximumCode starts at 0, so negative
        /// codes never raise it.
        /// </summary>
        private static void SplitByCode<T>(Dictionary<Int32, RVDLegacy> pcms, Provider<T> pickOutTheHashtable, out List<Dictionary<Int32, T>> returner, out Int32 maximumCode) where T : ICode {
            // Collect all of the available codes, discarding duplicates.

            Dictionary<Int32, Object> seen = new Dictionary<Int32, Object>();
            List<Int32> codes = new List<Int32>();
            maximumCode = 0;

            foreach (Int32 pcm in pcms.Keys) {
                RVDLegacy legacy = pcms[pcm];
                Dictionary<Int32, T> hashtable = pickOutTheHashtable(legacy);
                foreach (Int32 x in hashtable.Keys) {
                    // The code is read from the entry itself, but the second pass looks entries up
                    // by key. This relies on OnElementCode and OnButtonCode storing each entry
                    // under its own code.
                    Int32 code = hashtable[x].Code;

                    if (!seen.ContainsKey(code)) {
                        seen.Add(code, null);
                        codes.Add(code);
                        if (code > maximumCode) {
                            maximumCode = code;
                        }
                    }
                }
            }

            // Then, for each code, gather the entries of every PCM that has it.
            returner = new List<Dictionary<Int32, T>>();
            // For example, PCM 1 with codes 4 and 7 and PCM 2 with code 7 yield a list of two
            // dictionaries: one for code 4 holding only PCM 1, and one for code 7 holding both
            // PCMs.
            foreach (Int32 c in codes) {
                Dictionary<Int32, T> immediateBuffer = new Dictionary<Int32, T>();
                foreach (Int32 pcmKey in pcms.Keys) {
                    Dictionary<Int32, T> possible = pickOutTheHashtable(pcms[pcmKey]);
                    if (possible.ContainsKey(c)) {
                        T element = possible[c];
                        immediateBuffer.Add(pcmKey, element);
                    }
                }
                returner.Add(immediateBuffer);
            }
        }
        /// <summary>
        /// Button-only form of SplitByCode that builds the same per-code dictionaries from Buttons
        /// but gives no maximum code.
        /// </summary>
        private static List<Dictionary<Int32, RVDButton>> SplitButtonsByCode(Dictionary<Int32, RVDLegacy> pcms) {
            Dictionary<Int32, Object> seen = new Dictionary<Int32, Object>();
            List<Int32> codes = new List<Int32>();

            foreach (Int32 pcm in pcms.Keys) {
                RVDLegacy legacy = pcms[pcm];
                Dictionary<Int32, RVDButton> hashtable = legacy.Buttons;
                foreach (Int32 x in hashtable.Keys) {
                    Int32 code = hashtable[x].Code;

                    if (!seen.ContainsKey(code)) {
                        seen.Add(code, null);
                        codes.Add(code);
                    }
                }
            }

            // Then, for each code, gather the buttons of every PCM that has it.
            List<Dictionary<Int32, RVDButton>> returner = new List<Dictionary<Int32, RVDButton>>();
            foreach (Int32 c in codes) {
                Dictionary<Int32, RVDButton> immediateBuffer = new Dictionary<Int32, RVDButton>();
                foreach (Int32 pcmKey in pcms.Keys) {
                    Dictionary<Int32, RVDButton> possible = pcms[pcmKey].Buttons;
                    if (possible.ContainsKey(c)) {
                        RVDButton element = possible[c];
                        immediateBuffer.Add(pcmKey, element);
                    }
                }
                returner.Add(immediateBuffer);
            }

            return returner;
        }
        /// <summary>
        /// Gives AddSharedLines a PCM-keyed view of the general settings. Both background and
        /// timing grouping work on the same RVDGeneral objects.
        /// </summary>
        private static Dictionary<Int32, RVDGeneral> GetGenerals(Dictionary<Int32, RVDLegacy> pcms) {
            Dictionary<Int32, RVDGeneral> returner = new Dictionary<Int32, RVDGeneral>();
            foreach (Int32 pcm in pcms.Keys) {
                returner.Add(pcm, pcms[pcm].General);
            }
            return returner;
        }
        /// <summary>
        /// Timing fields are left out on purpose, since AreTimingsEqual groups them separately.
        /// String fields are compared by value.
        /// </summary>
        private static Boolean AreBackgroundsEqual(RVDGeneral pcm1, RVDGeneral pcm2) {
            if (pcm1.BackgroundImage != pcm2.BackgroundImage) {
                return false;
            }
            if (pcm1.Left != pcm2.Left) {
                return false;
            }

            if (pcm1.Top != pcm2.Top) {
                return false;
            }

            if (pcm1.OffsetX != pcm2.OffsetX) {
                return false;
            }

            if (pcm1.OffsetY != pcm2.OffsetY) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes eight fields. The background image path is the GI path plus the image name; for
        /// example "bg" with GI 12 gives "/U_GI12/bg". Position and offsets fill the last four
        /// fields.
        /// </summary>
        private static List<String> GetBackgroundStrings(RVDGeneral stamp, String pathname) {
            List<String> returner = new List<String>();
            returner.Add(stamp.BackgroundImage);
            returner.Add(".UR_Modicon1.idit");
            returner.Add(pathname + stamp.BackgroundImage);
            returner.Add(String.Empty);
            returner.Add(stamp.Left.ToString()); // these are all numeric
            returner.Add(stamp.Top.ToString()); // these are all numeric
            returner.Add(stamp.OffsetX.ToString()); // these are all numeric
            returner.Add(stamp.OffsetY.ToString()); // these are all numeric
            return returner;
        }

        /// <summary>
        /// Only key press and blink time decide timing groups, so PCMs differing only in background
        /// still share one timing line.
        /// </summary>
        private static Boolean AreTimingsEqual(RVDGeneral pcm1, RVDGeneral pcm2) {
            if (pcm1.KeyPressTime != pcm2.KeyPressTime) {
                return false;
            }
            if (pcm1.BlinkTime != pcm2.BlinkTime) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps the same eight-field layout as the other lines, with blink time and key press time
        /// in the fifth and sixth fields.
        /// </summary>
        private static List<String> GetTimingStrings(RVDGeneral stamp, String pathname) {
            List<String> returner = new List<String>();
            returner.Add("[ digit fault ascii ]");
            returner.Add("[ digit fault ascii ]");
            returner.Add(String.Empty);
            returner.Add(String.Empty);
            returner.Add(stamp.BlinkTime.ToString());
            returner.Add(stamp.KeyPressTime.ToString());
            returner.Add(String.Empty);
            returner.Add(String.Empty);
            return returner;
        }

        /// <summary>
        /// Every field that GetButtonStrings writes takes part, so PCMs whose buttons with this
        /// code match produce exactly one line.
        /// </summary>
        private static Boolean AreButtonsEqual(RVDButton pcm1, RVDButton pcm2) {
            if (pcm1.Filename != pcm2.Filename) {
                return false;
            }
            if (pcm1.Function != pcm2.Function) {
                return false;
            }

            if (pcm1.X != pcm2.X) {
                return false;
            }

            if (pcm1.Y != pcm2.Y) {
                return false;
            }

            if (pcm1.Height != pcm2.Height) {
                return false;
            }

            if (pcm1.Width != pcm2.Width) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both state paths come from the one Filename. A null Filename concatenates as empty,
        /// giving for example "/U_GI12/.on.idt".
        /// </summary>
        private static List<String> GetButtonStrings(RVDButton stamp, String pathname) {
            List<String> returner = new List<String>();
            returner.Add(stamp.Filename);
            returner.Add(".UR_Modicon1.idit");
            returner.Add(pathname + stamp.Filename + ".on.idt");
            returner.Add(pathname + stamp.Filename + ".off.idt");
            returner.Add(stamp.X.ToString());
            returner.Add(stamp.Y.ToString());
            returner.Add(stamp.Width.ToString());
            returner.Add(stamp.Height.ToString());
            return returner;
        }

        /// <summary>
        /// Returns the extra lines added for a button.
        /// </summary>
        /// <param name="button">The button.</param>
        /// <param name="maximumCode">The highest button code across all PCMs.</param>
        /// <returns>The extra lines.</returns>
        public static List<String> ButtonPostStringer(RVDButton button, Int32 maximumCode) {
            List<String> returner = new List<String>();

            // Adds two fields per button, both built from the filename with the "[=pcmnumber()]"
            // suffix. The first is prefixed by string-table entry 7253 and the second by "~".
            returner.Add(StringTable.ReadString(7253) + button.Filename + ".idt[=pcmnumber()]");
            returner.Add("~" + button.Filename + ".idt[=pcmnumber()]");

            return returner;

        }


        #endregion

        #region String and List Decorations


        //
        private static String FormatPcmList(List<Int32> pcms) {
            // Writes the numbers comma-separated inside brackets, in group order. For example, 1
            // and 3 give "[1,3]", and an empty list gives "[]".
            Boolean first = true;
            String returner = "[";
            foreach (Int32 x in pcms) {
                if (first) {
                    first = false;
                }
                else {
                    returner += ",";
                }
                returner += x;
            }
            returner += "]";
            return returner;
        }

        //
        private static Boolean AreElementsEqual(RVDElement pcm1, RVDElement pcm2) {
            // Code and FriendlyName are compared as well, so ini names that differ between PCMs
            // split the element into separate lines.
            if (pcm1.BitmapOff != pcm2.BitmapOff) {
                return false;
            }
            if (pcm1.BitmapOn != pcm2.BitmapOn) {
                return false;
            }

            if (pcm1.X != pcm2.X) {
                return false;
            }

            if (pcm1.Y != pcm2.Y) {
                return false;
            }

            if (pcm1.Code != pcm2.Code) {
                return false;
            }

            if (pcm1.FriendlyName != pcm2.FriendlyName) {
                return false;
            }

            return true;
        }

        //
        private static List<String> GetElementStrings(RVDElement stamp, String pathName) {
            List<String> returner = new List<String>();
            // Codes are grouped eight per name index, and the name ends with the friendly name or,
            // without one, the bit position. For example, code 19 with no ini name gives
            // ".ElementName_2", string 4496, then "3".
            String x = ".ElementName_" + (stamp.Code / 8) + StringTable.ReadString(4496);
            if (stamp.FriendlyName != null) {
                x += stamp.FriendlyName;
            }
            else {
                x += stamp.Code % 8;
            }

            returner.Add(x);
            returner.Add(".UR_Modicon1.idgq");
            // pathName is the "[Element directory]" literal passed by BuildLines, so these are not
            // GI paths.
            returner.Add(pathName + stamp.BitmapOn);
            returner.Add(pathName + stamp.BitmapOff);

            returner.Add(stamp.X.ToString());
            returner.Add(stamp.Y.ToString());
            returner.Add(String.Empty);
            returner.Add(String.Empty);
            return returner;
        }

        /// <summary>
        /// Returns the mask lines added for an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="maximumCode">The highest element code across all PCMs.</param>
        /// <returns>The mask lines.</returns>
        public static List<String> ElementPostStringer(RVDElement element, Int32 maximumCode) {
            List<String> returner = new List<String>();
            // The second mask set starts just past the bytes the first set can use. For example, a
            // maximum code of 19 uses bytes 0 to 2, so buffer is 3.
            Int32 buffer = (maximumCode / 8) + 1;

            // The bit index is written as four-digit hex, for example code 19 gives (1<<0x0003).
            returner.Add(".ElementMask_" + (element.Code / 8) + "[,8,0,~,||,(1<<" + string.Format("0x{0:x4}", element.Code % 8) + "),!]");

            // With maximum code 19, element code 19 writes masks for bytes 2 and 5, both with bit
            // 0x0003.
            returner.Add(".ElementMask_" + ((element.Code / 8) + buffer) + "[,8,0,~,||,(1<<" + string.Format("0x{0:x4}", element.Code % 8) + "),!]");

            return returner;
        }

        private static String JoinFields(List<String> list) {
            // Joins the fields of one line with "*-*". BuildLines also uses it to put the line
            // number in front.
            return Join(list, "*-*");
        }
        private static String JoinLines(List<String> list) {
            return Join(list, NewLine);
        }

        //
        private static String Join(List<String> list, String suffix) {
            // Puts the separator only between items, never after the last. For example, "a" and
            // "b" give "a*-*b", and an empty list gives "".
            FastStringBuilder builder = new FastStringBuilder();
            for (Int32 x = 0; x < list.Count; x++) {
                builder.Append(list[x]);
                if (x < list.Count - 1) {
                    builder.Append(suffix);
                }
            }
            return builder.ToString();
        }

        #endregion

        #region Provider Functions


        //
        private static Dictionary<Int32, RVDButton> GetButtons(RVDLegacy pcm) {
            // Provider delegates let SplitByCode treat the button and element tables of a panel
            // the same way.
            return pcm.Buttons;
        }
        private static Dictionary<Int32, RVDElement> GetElements(RVDLegacy pcm) {
            return pcm.Elements;
        }
        #endregion
    }
}
