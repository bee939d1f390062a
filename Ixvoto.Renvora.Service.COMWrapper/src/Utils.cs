/*
 * Holds helpers that turn a numeric device code into a key-type label and a two-field address
 * string into an integer, plus event arguments that carry a command's network, instrument, command
 * text and integer result.
 */
using System;

namespace Ixvoto.Renvora.Service.COMWrapper
{
  public static class Utils
  {
    /// <summary>
    /// Retrieves the type of key bases do code.
    /// </summary>
    /// <param name="code">The code.</param>
    /// <returns></returns>
    public static string GetKeyType(int code)
    {
      switch (code)
      {
        case 14:
          return "EWTK";
        case 81:
          return "EWTD";
        case 128:
          return "TCOMPACT";
        case 159:
        case 302:
          return "PC INTERFACE";
        case 415:
        case 2008:
          return "LAN ADAPTER";
        case 2009:
          return "LAN ADAPTER WiFi";
      }
      // Any code not listed yields an empty string; several codes share one label.
      return string.Empty;
    }

    /// <summary>
    /// Gets the int from string.
    /// </summary>
    /// <param name="address">The string address.</param>
    /// <returns></returns>
    public static int GetIntAddress(string address)
    {
      // Reads characters 0–1 and 3–4 as decimal numbers and skips character 2. For example,
      // "03-05" gives 3*16+5 = 53, and "12-10" gives 202. A string shorter than five characters
      // makes Substring throw.
      return Convert.ToInt32(address.Substring(0, 2)) * 16 +
        Convert.ToInt32(address.Substring(3, 2));
    }

  }

  public class CommandEventArgs : EventArgs
  {
    private string _network;
    private string _instrument;
    private string _command;

    public string Network
    {
      get { return _network; }
      set { _network = value; }
    }

    public string Instrument
    {
      get { return _instrument; }
      set { _instrument = value; }
    }

    public string Command
    {
      get { return _command; }
      set { _command = value; }
    }

    private int _result;
    public int Result
    {
      get { return _result; }
      set { _result = value; }
    }
  }
}
