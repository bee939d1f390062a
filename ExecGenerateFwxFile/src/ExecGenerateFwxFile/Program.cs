/*
 * Turns twelve command-line arguments into a firmware file request and maps the outcome to a
 * process exit code. Main checks the argument count, converts each argument in order, and returns
 * a distinct code for the first one that fails to convert. It then passes all values and a new
 * response object to GenerateFwxFile. The response code left by that call becomes the exit code:
 * 200 when it is empty, and 99 for any exception not handled earlier.
 */
using System;
using SydaLin;

namespace ExecGenerateFwxFile
{
    class Program
    {
        /// <summary>
        /// ARG 0: sorgenteHex (String)
        /// ARG 1: outputFile (String)
        /// ARG 2: brGenerateProdFile ("true" / "false")
        /// ARG 3: provCode (Int32)
        /// ARG 4: solVersion (Int32)
        /// ARG 5: varRelativeAddress (Int32)
        /// ARG 6: createdDate (Int32)
        /// ARG 7: checksumSol (Int32)
        /// ARG 8: checksumProd (Int32)
        /// ARG 9: checksumProt (String)
        /// ARG 10: fwxDim (Int32)
        /// ARG 11: dalvatoCode (Int32)
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        static int Main(string[] args)
        {
            try
            {
                
                bool brGenerateProdFile;
                DeviceManagerApi DMApi;
                int provCode;
                int solVersion;
                int varRelativeAddress;
                int createdDate;
                int checksumSol;
                int checksumProd;
                string checksumProt;
                int fwxDim;
                int dalvatoCode;
                string sorgenteHex;
                string outputFile;

                // Exit code 100 means the argument count is wrong; every later index read relies
                // on exactly twelve being present.
                if (args == null || args.Length != 12)
                {
                    return 100;
                }

                DMApi = new DeviceManagerApi();
                // GenerateFwxFile reports its result through this object rather than through a
                // return value.
                DeviceManagerApiResponse response = new DeviceManagerApiResponse();

                sorgenteHex = args[0];
                outputFile = args[1];
                
                try
                {
                    string brGenerateProdFileStr = Convert.ToString(args[2]);
                    
                    // Only lowercase "true" or "false" pass, so "True" or "1" give 102, even
                    // though Convert.ToBoolean would accept "True".
                    if (brGenerateProdFileStr != "false" && brGenerateProdFileStr != "true")
                    {
                        return 102;
                    }

                    brGenerateProdFile =  Convert.ToBoolean(brGenerateProdFileStr);
                }
                catch (Exception e)
                {
                    return 102;
                }

                try
                {
                    // Each numeric argument has its own exit code, 103 to 111 by position; a
                    // non-number, or a value beyond Int32 such as "3000000000", ends here with
                    // that code.
                    provCode = Convert.ToInt32(args[3]);
                }
                catch (Exception e)
                {
                    return 103;
                }

                try
                {
                    solVersion = Convert.ToInt32(args[4]);
                }
                catch (Exception e)
                {
                    return 104;
                }

                try
                {
                    varRelativeAddress = Convert.ToInt32(args[5]);
                }
                catch (Exception e)
                {
                    return 105;
                }

                try
                {
                    createdDate = Convert.ToInt32(args[6]);
                }
                catch (Exception e)
                {
                    return 106;
                }

                try
                {
                    checksumSol = Convert.ToInt32(args[7]);
                }
                catch (Exception e)
                {
                    return 107;
                }

                try
                {
                    checksumProd = Convert.ToInt32(args[8]);
                }
                catch (Exception e)
                {
                    return 108;
                }


                try
                {
                    // Kept as text, unlike the other checksums.
                    checksumProt = args[9];
                }
                catch (Exception e)
                {
                    return 109;
                }

                try
                {
                    fwxDim = Convert.ToInt32(args[10]);
                }
                catch (Exception e)
                {
                    return 110;
                }

                try
                {
                    dalvatoCode = Convert.ToInt32(args[11]);
                }
                catch (Exception e)
                {
                    return 111;
                }

                DMApi.GenerateFwxFile(sorgenteHex, outputFile, brGenerateProdFile, provCode, solVersion, varRelativeAddress, createdDate, checksumSol, checksumProd, checksumProt, fwxDim, dalvatoCode, response);
                
                // Stays 200 when the response code is empty.
                int errCode = 200;

                if(response.ResponseCode != string.Empty)
                {
                    string sCode = response.ResponseCode;
                    
                    // The last five characters are read as the numeric result, so "ABC01234" gives
                    // "01234" and exit code 1234; a shorter code or a non-numeric tail throws and
                    // is reported as 99.
                    string sCodeErrore = sCode.Substring(sCode.Length - 5, 5);

                    errCode = Convert.ToInt32(sCodeErrore);
                }

                return errCode;

            }
            catch (Exception e)
            {
                // Catches anything outside the per-argument handlers, including exceptions thrown
                // by GenerateFwxFile.
                return 99; // Exception generica
            }
        }
    }
}
