/*
 * Decides whether the tool runs with full functions. The constructor records the first network
 * interface with a physical address. VerifyCodeInFile compares the first line of the tool's .reg
 * file in the toolbox folder against a hash of the tool name and that address. Any failure leaves
 * OkFullFunctionality false and MacAddress as found.
 */
using System;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace EvnoMex
{
    public class Registration
    {
        public string[] ToolName; // [0] tool name
        public string[] FilePath; // set by the caller
        public string MacAddress; // first physical address of this machine, "" if none
        public bool OkFullFunctionality; // valid registration code found

/***************************
 * Constructor
 ***************************/
        public Registration(string toolName)
        {
            ToolName = new string[] { toolName };
            FilePath = new string[3];
            MacAddress = "";
            OkFullFunctionality = false;

            try
            {
                // Interfaces without a physical address, such as loopback, give an empty string
                // and are skipped.
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    string address = ni.GetPhysicalAddress().ToString();
                    if (address.Length > 0)
                    {
                        MacAddress = address;
                        break;
                    }
                }
            }
            catch { }
        }

        // Toolbox folder in My Documents, created when missing
        public static string GetGartenixToolboxPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Gartenix Toolbox");
            // CreateDirectory does nothing when the folder already exists, so callers always get
            // an existing folder.
            Directory.CreateDirectory(path);
            return path;
        }

        // Reads the code in <toolbox>\<tool>.reg and checks it for this tool and machine
        public void VerifyCodeInFile()
        {
            OkFullFunctionality = false;
            try
            {
                string fileName = Path.Combine(GetGartenixToolboxPath(), ToolName[0] + ".reg");
                if (!File.Exists(fileName)) return;

                string code;
                using (StreamReader sr = new StreamReader(fileName))
                {
                    code = sr.ReadLine();
                }
                if (code == null || code.Trim().Length == 0) return;

                string expected;
                using (SHA256 sha = SHA256.Create())
                {
                    byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(ToolName[0] + "|" + MacAddress));
                    // The expected code is the first 16 uppercase hex digits of the SHA-256 hash
                    // of the tool name, a bar and the machine address.
                    expected = BitConverter.ToString(hash).Replace("-", "").Substring(0, 16);
                }
                // Only surrounding spaces are ignored, and case matters, so a lowercase code does
                // not match.
                OkFullFunctionality = code.Trim() == expected;
            }
            catch
            {
                OkFullFunctionality = false;
            }
        }
    }
}
