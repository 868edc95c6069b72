using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace PSTMerge
{
    /// <summary>
    /// The product facts that the title bar and the About dialog show.
    /// </summary>
    public class Product
    {
        public string pd_title = "PST Merge";
        public string pd_version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public string copyright = "Example Software";
        public string company = "Example Software";
        public string pd_support = "support@example.com";
        public string pd_buyurl = "https://www.example.com/buy";
        public string pd_about_url = "https://www.example.com/";

        /// <summary>
        /// The activation code that belongs to a serial key on this machine.
        /// </summary>
        public string ActivationCode(string serialKey)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(pd_title + "|" + serialKey + "|" + Environment.MachineName));
                return BitConverter.ToString(hash, 0, 10).Replace("-", "");
            }
        }
    }
}
