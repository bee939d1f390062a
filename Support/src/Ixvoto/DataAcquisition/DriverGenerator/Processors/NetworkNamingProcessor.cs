/*
 * Builds an XML document that lists the driver's instruments, resources, net commands and
 * parameters together with their descriptions, and saves it to the auto-driver directory. Run
 * calls CreateDriverNameXml, which builds a network element from GenerateNetworkCollection and
 * then appends the driver resources, the net commands when they could be built, and the
 * parameters. The three AddSingleNetworkRegistration overloads resolve descriptions the same way:
 * a dictionary string, formatted with the entry index when one is set, or an empty string. A
 * missing resource or parameter cancels the whole document, while a missing net command drops only
 * the commands element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Ixvoto.DataAcquisition.DriverGenerator.Excel;
using Ixvoto.DataAcquisition.Engine.Drivers;
using System.Xml;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.BusinessObjects;
using Ixvoto.Constants;
using Support;

namespace Ixvoto.DataAcquisition.DriverGenerator.Processors
{
    /// <summary>
    /// This processor takes driver definition and generates list of network entries that contain human readable names and constants values bound to this driver.
    /// 
    /// Contains information about driver name, resource names with resource id and type combination,
    /// parameter names and descriptions,
    /// command names and descriptions.
    /// 
    /// </summary>
    public class NetworkNamingProcessor : DriverBuilderProcessor
    {
        public NetworkNamingProcessor() { }

        public override bool Run(ref Dictionary<string, ExcelSheet> sheetCollection, ref Driver driver) 
        {
            XmlDocument driverNameXml = CreateDriverNameXml(driver);
            if (driverNameXml == null)
                return false;

            // The path is the configured directory, a backslash, the driver's original filename
            // and a suffix from the string table. For example, directory D and filename F give
            // "D\F" followed by that suffix.
            string filename = string.Format("{0}\\{1}{2}", CompilerConfiguration.AutoDriverDirectory, driver.Anagraphics.OriginalFilename, StringTable.ReadString(2209));

            // The bare catch swallows every save exception without adding a notification. A write
            // failure is therefore reported only through the false return, unlike build failures,
            // which add an error first.
            try
            {
                driverNameXml.Save(filename);
            }
            catch 
            {
                return false; 
            }
            return true;
        }

        private XmlDocument CreateDriverNameXml(Driver driver) 
        {
            XmlDocument root = new XmlDocument();

            // The network element is attached to root only at the end, after all its children are
            // appended. Every early null return therefore discards a partly built tree.
            XmlElement xnet = GenerateNetworkCollection(driver, root);
            XmlElement xdriver = GenerateDriverName(driver, root);
            if (xdriver == null) 
            {
                Error err = new Error(StringTable.ReadString(2246));
                AddNotification(err);
                return null;
            }

            xnet.AppendChild(xdriver);
            // GenerateCommandLinks returns null as soon as one net command or its ResourceId is
            // null. The commands are then silently left out and the build continues.
            XmlElement xcommands = GenerateCommandLinks(driver, root);

            if (xcommands != null)
            {
                XmlNode node = xnet.AppendChild(xcommands);
            }

            XmlElement xparams = GenerateParameterLinks(driver, root);

            // Parameters are treated more strictly than commands: a null result here fails the
            // whole build and adds an error notification.
            if (xparams == null) 
            {
                Error err = new Error(StringTable.ReadString(2380));
                AddNotification(err);
                return null;
            }

            XmlNode nd = xnet.AppendChild(xparams);

            XmlNode myNode = root.AppendChild(xnet);

            return root;
        }

        private XmlElement GenerateNetworkCollection(Driver driver, XmlDocument root)
        {
            XmlElement xnodes = root.CreateElement(StringTable.ReadString(2516));

            XmlNode xnodesVal = xnodes.AppendChild(root.CreateTextNode(StringTable.ReadString(2531)));

            string nodesList = string.Empty;

            // The instrument names of the anagraphic records are joined with a separator from the
            // string table. The separator is added only once the list is non-empty, so instruments
            // A and B give A, separator, B. An empty lookup gives an empty string.
            foreach (IdentityCode idc in driver.Anagraphics.AnagraphicLookup.Keys)
            {
                AnagraphicRecord an = driver.Anagraphics.AnagraphicLookup[idc];

                if (!string.IsNullOrEmpty(nodesList))
                    nodesList += StringTable.ReadString(2542);

                nodesList += an.InstrumentName;
            }


            // The id element and the name element both receive the same joined instrument list.
            XmlElement xid = root.CreateElement(StringTable.ReadString(2545));
            XmlNode xidVal = xid.AppendChild(root.CreateTextNode(nodesList));

            XmlElement xname = root.CreateElement(StringTable.ReadString(2562));
            XmlNode xnameVal = xname.AppendChild(root.CreateTextNode(nodesList));


            XmlElement xreturn = root.CreateElement(StringTable.ReadString(2581));
            XmlNode xreturnVal = xreturn.AppendChild(xnodes);
            XmlNode xreturnVal2 = xreturn.AppendChild(xid);
            XmlNode xreturnVal3 = xreturn.AppendChild(xname);

            return xreturn;
        }

        private XmlElement GenerateDriverName(Driver driver, XmlDocument root)
        {
            XmlElement xdriver = root.CreateElement(StringTable.ReadString(2594));

            // The first null resource, or a resource with a null ResourceId, makes the method
            // return null. CreateDriverNameXml then reports this as an error and produces no
            // document.
            foreach (UInt32 uind in driver.AutoAcquisitionBody.Resources.Keys)
            {
                ResourceSpecification resource = driver.AutoAcquisitionBody.Resources[uind];

                if (resource == null || resource.ResourceId == null)
                    return null;

                DictionaryEntry de = resource.Description;
                string label = resource.Label;

                ResourceId rid = resource.ResourceId.ResourceId;
                ResourceType restype = resource.ResourceType;

                AddSingleNetworkRegistration(root, xdriver, label, rid, de,restype);
            }

            // After the real resources, one extra TEXTUAL entry is appended. Its label comes from
            // the string table, and its resource id and dictionary entry are both built from
            // another string-table value, with no index.
            AddSingleNetworkRegistration(root, xdriver, StringTable.ReadString(2630), new ResourceId(StringTable.ReadString(2613)), new DictionaryEntry(StringTable.ReadString(2613), null), ResourceType.TEXTUAL);

            return xdriver;
        }

        private void AddSingleNetworkRegistration(XmlDocument root, XmlElement xparrent, string label, ResourceId resId, DictionaryEntry de, ResourceType restype)
        {
            string description = string.Empty;

            if (this.DictionaryProcessor != null)
            {
                // The looked-up string is used as a format pattern when the entry has an index.
                // For example, "Channel {0}" with index 3 becomes "Channel 3". When the lookup
                // returns null, or there is no dictionary processor, the description stays empty.
                string desctemp = this.DictionaryProcessor.GetString(de.Entry, StringTable.ReadString(2637));
                if ((desctemp != null))
                {
                    if (de.Index == null)
                        description = desctemp;
                    else
                        description = string.Format(desctemp, de.Index.Value);
                }
            }

            XmlElement xid = root.CreateElement(StringTable.ReadString(2545));
            XmlNode xidVal = xid.AppendChild(root.CreateTextNode(description));

            XmlElement xname = root.CreateElement(StringTable.ReadString(2562));
            XmlNode xnameVal = xname.AppendChild(root.CreateTextNode(label));

            XmlElement xnoelement = root.CreateElement(StringTable.ReadString(2658));
            XmlNode xnoelementVal = xnoelement.AppendChild(root.CreateTextNode(StringTable.ReadString(2679)));

            XmlElement xreturn = root.CreateElement(StringTable.ReadString(2682));

            // The caller checked only the outer ResourceId wrapper, so the inner id can still be
            // null here. In that case the element is still appended, with its children but without
            // the id and type attributes.
            if (resId != null)
            {
                xreturn.SetAttribute(StringTable.ReadString(2699), resId.ToString());
                xreturn.SetAttribute(StringTable.ReadString(2708), restype.ToString());
            }

            XmlNode xreturnVal = xreturn.AppendChild(xid);
            XmlNode xreturnVal2 = xreturn.AppendChild(xname);
            XmlNode xreturnVal3 = xreturn.AppendChild(xnoelement);

            XmlNode myNode = xparrent.AppendChild(xreturn);
        }

        private XmlElement GenerateParameterLinks(Driver driver, XmlDocument root)
        {
            XmlElement xparams = root.CreateElement(StringTable.ReadString(2717));

            foreach (UInt32 uind in driver.ParametersBody.Parameters.Keys)
            {
                ParameterSpecification parameter = driver.ParametersBody.Parameters[uind];

                // As with resources, a single null parameter or null ResourceId makes the whole
                // parameters element null. The caller treats that as fatal.
                if (parameter == null || parameter.ResourceId == null)
                    return null;

                string label = parameter.Label;

                ResourceId rid = parameter.ResourceId.ResourceId;

                DictionaryEntry de = parameter.Description;

                // This overload is chosen by its argument list, which has no ResourceType.
                // Parameters are therefore written as one flat element with attributes rather than
                // as child elements.
                AddSingleNetworkRegistration(root, xparams, label, rid, de);
            }

            return xparams;
        }

        private void AddSingleNetworkRegistration(XmlDocument root, XmlElement xparrent, string label, ResourceId resId, DictionaryEntry de)
        {
            string description = string.Empty;

            if (this.DictionaryProcessor != null)
            {
                string desctemp = this.DictionaryProcessor.GetString(de.Entry, StringTable.ReadString(2637));
                if ((desctemp != null))
                {
                    if (de.Index == null)
                        description = desctemp;
                    else
                        description = string.Format(desctemp, de.Index.Value);
                }
            }

            XmlElement xid = root.CreateElement(StringTable.ReadString(2738));

            // The id, label and description attributes are written only when both the id and the
            // label are non-null. Otherwise an empty element is still added to the parent.
            if (resId != null && label != null)
            {
                xid.SetAttribute(StringTable.ReadString(2699), resId.ToString());
                xid.SetAttribute(StringTable.ReadString(2757), label);
                xid.SetAttribute(StringTable.ReadString(2768), description);
            }

            XmlNode xreturnVal = xparrent.AppendChild(xid);
        }

        private XmlElement GenerateCommandLinks(Driver driver, XmlDocument root) 
        {
            XmlElement xcommands = root.CreateElement(StringTable.ReadString(2791));

            foreach (UInt32 uind in driver.AutoAcquisitionBody.NetCommands.Keys)
            {
                NetCommandSpecification netcommand = driver.AutoAcquisitionBody.NetCommands[uind];

                if (netcommand == null || netcommand.ResourceId == null)
                    return null;

                // Commands use the ToString of their ResourceId object itself, whereas parameters
                // and resources use the inner ResourceId. The resulting string becomes the
                // element's id attribute.
                string id = netcommand.ResourceId.ToString();

                DictionaryEntry de = netcommand.Description;

                AddSingleNetworkRegistration(root, xcommands, id, de);
            }

            return xcommands;
        }
        private void AddSingleNetworkRegistration(XmlDocument root, XmlElement xparrent, string id, DictionaryEntry de)
        {
            string description = string.Empty;

            if (this.DictionaryProcessor != null)
            {
                string desctemp = this.DictionaryProcessor.GetString(de.Entry, StringTable.ReadString(2637));
                if ((desctemp != null))
                {
                    if (de.Index == null)
                        description = desctemp;
                    else
                        description = string.Format(desctemp, de.Index.Value);
                }
            }

            XmlElement xid = root.CreateElement(StringTable.ReadString(2808));

            // Commands carry only id and description attributes and no label. When id is null, an
            // empty element is still appended.
            if (id != null)
            {
                xid.SetAttribute(StringTable.ReadString(2699), id);
                xid.SetAttribute(StringTable.ReadString(2768), description);
            }

            XmlNode xreturnVal = xparrent.AppendChild(xid);
        }

    }
}
