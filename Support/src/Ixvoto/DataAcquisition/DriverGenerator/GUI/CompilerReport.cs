/*
 * Holds the outcome of one driver compilation: a success flag, the errors collected along the way
 * and the name of the driver file produced. Nothing here derives IsSuccessful from the error list,
 * so callers set the flag separately.
 */
using System;
using System.Collections.Generic;
using Ixvoto.DataAcquisition.DriverGenerator.Common;
using Ixvoto.DataAcquisition.Engine;
using System.Xml.Serialization;
using Ixvoto.DataAcquisition.Engine.Drivers;

namespace Ixvoto.DataAcquisition.DriverGenerator.GUI
{
    [Serializable()]
    public class CompilerReport
    {
        bool isSuccessful;
        List<Error> errors;
        string driverFilename;

        /// <summary>
        /// Starts with an empty list so Add works at once; assigning null to Errors later makes Add
        /// throw.
        /// </summary>
        public CompilerReport()
        {
            Errors = new List<Error>();
        }

        public void Add(Error item)
        {
            Errors.Add(item);
        }

        public bool IsSuccessful
        {
            get
            {
                return this.isSuccessful;
            }
            set
            {
                this.isSuccessful = value;
            }
        }


        public List<Error> Errors
        {
            get
            {
                return this.errors;
            }
            set
            {
                this.errors = value;
            }
        }

        public string DriverFilename
        {
            get
            {
                return this.driverFilename;
            }
            set
            {
                this.driverFilename = value;
            }
        }
    }
}
