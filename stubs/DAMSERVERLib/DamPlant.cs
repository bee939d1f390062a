// Stand-in for the DAMSERVER COM server: the network it serves, read from its data file
// DAMSERVER.network.xml (next to the assembly, or the file named by DAMSERVER_NETWORK). One plant
// per process, shared by every DAMClass client as the one server process would be.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace DAMSERVERLib
{
    internal class DamParameter
    {
        public int Id;
        public string Tag;
        public DAM_TYPE Type;
        public double Min;
        public double Max;
        public DAM_UM Um;
        public int DecPos;
        public object Value;
    }

    internal class DamResource
    {
        public DAM_RESOURCE_TYPE Type;
        public int Index;
        public int Code;
        public int Um;
        public int Resolution;
        public float Value;
    }

    internal class DamInstrument
    {
        public int Address;
        public int Family;
        public int Model;
        public int Version;
        public string Mnemonic;
        public string Description;
        public readonly List<DamResource> Resources = new List<DamResource>();
        public readonly List<DamParameter> Parameters = new List<DamParameter>();
        public readonly List<int> ExtendedCommands = new List<int>();
        public byte[] Display = new byte[80];

        public DamParameter FindParameter(int id)
        {
            return Parameters.Find(p => p.Id == id);
        }
    }

    internal class DamInterface
    {
        public int Port;
        public int SerialCode;
        public int Family;
        public int Version;
        public int Handle = -1;
        public bool Acquiring;
        public readonly List<DamInstrument> Instruments = new List<DamInstrument>();
        public readonly List<UDTResourceDefinition> AcquisitionList = new List<UDTResourceDefinition>();

        public DamInstrument FindInstrument(int address)
        {
            return Instruments.Find(i => i.Address == address);
        }
    }

    internal class DamPlant
    {
        private static DamPlant _instance;
        private static readonly object _sync = new object();

        public readonly List<DamInterface> Interfaces = new List<DamInterface>();

        public static DamPlant Instance
        {
            get
            {
                lock (_sync)
                {
                    if (_instance == null)
                    {
                        _instance = Load(DataFile());
                    }
                    return _instance;
                }
            }
        }

        public DamInterface ByHandle(int handle)
        {
            return Interfaces.Find(i => i.Handle >= 0 && i.Handle == handle);
        }

        private static string DataFile()
        {
            string file = Environment.GetEnvironmentVariable("DAMSERVER_NETWORK");
            if (string.IsNullOrEmpty(file))
            {
                file = Path.Combine(Path.GetDirectoryName(typeof(DamPlant).Assembly.Location), "DAMSERVER.network.xml");
            }
            return file;
        }

        private static DamPlant Load(string file)
        {
            DamPlant plant = new DamPlant();
            if (!File.Exists(file))
            {
                return plant;
            }
            XmlDocument document = new XmlDocument();
            document.Load(file);
            foreach (XmlElement xi in document.DocumentElement.SelectNodes("Interface"))
            {
                DamInterface networkInterface = new DamInterface();
                networkInterface.Port = Int(xi, "port");
                networkInterface.SerialCode = Int(xi, "serial");
                networkInterface.Family = Int(xi, "family");
                networkInterface.Version = Int(xi, "version");
                foreach (XmlElement xd in xi.SelectNodes("Instrument"))
                {
                    DamInstrument instrument = new DamInstrument();
                    instrument.Address = Int(xd, "address");
                    instrument.Family = Int(xd, "family");
                    instrument.Model = Int(xd, "model");
                    instrument.Version = Int(xd, "version");
                    instrument.Mnemonic = xd.GetAttribute("mnemonic");
                    instrument.Description = xd.GetAttribute("description");
                    foreach (XmlElement xr in xd.SelectNodes("Analog|Digital|State|Alarm"))
                    {
                        DamResource resource = new DamResource();
                        resource.Type = xr.Name == "Analog" ? DAM_RESOURCE_TYPE.DAM_RESOURCE_TYPE_ANALOG_INPUT
                            : xr.Name == "Digital" ? DAM_RESOURCE_TYPE.DAM_RESOURCE_TYPE_DIGITAL_INPUT
                            : xr.Name == "State" ? DAM_RESOURCE_TYPE.DAM_RESOURCE_TYPE_STATE
                            : DAM_RESOURCE_TYPE.DAM_RESOURCE_TYPE_ALARM;
                        resource.Index = Int(xr, "index");
                        resource.Code = Int(xr, "code");
                        resource.Um = Int(xr, "um");
                        resource.Resolution = Int(xr, "resolution");
                        resource.Value = (float)Dbl(xr, "value");
                        instrument.Resources.Add(resource);
                    }
                    foreach (XmlElement xp in xd.SelectNodes("Parameter"))
                    {
                        DamParameter parameter = new DamParameter();
                        parameter.Id = Int(xp, "id");
                        parameter.Tag = xp.GetAttribute("tag");
                        parameter.Type = (DAM_TYPE)Enum.Parse(typeof(DAM_TYPE), xp.GetAttribute("type"));
                        parameter.Min = Dbl(xp, "min");
                        parameter.Max = Dbl(xp, "max");
                        parameter.Um = (DAM_UM)Int(xp, "um");
                        parameter.DecPos = Int(xp, "dec");
                        parameter.Value = parameter.Type == DAM_TYPE.DAM_TYPE_STRING ? (object)xp.GetAttribute("value") : (object)(int)Dbl(xp, "value");
                        instrument.Parameters.Add(parameter);
                    }
                    foreach (XmlElement xc in xd.SelectNodes("Command"))
                    {
                        instrument.ExtendedCommands.Add(Int(xc, "code"));
                    }
                    string display = xd.GetAttribute("display");
                    for (int i = 0; i < display.Length && i < instrument.Display.Length; i++)
                    {
                        instrument.Display[i] = (byte)display[i];
                    }
                    networkInterface.Instruments.Add(instrument);
                }
                plant.Interfaces.Add(networkInterface);
            }
            return plant;
        }

        private static int Int(XmlElement element, string name)
        {
            string text = element.GetAttribute(name);
            return text.Length == 0 ? 0 : Convert.ToInt32(text, CultureInfo.InvariantCulture);
        }

        private static double Dbl(XmlElement element, string name)
        {
            string text = element.GetAttribute(name);
            return text.Length == 0 ? 0 : Convert.ToDouble(text, CultureInfo.InvariantCulture);
        }
    }
}
