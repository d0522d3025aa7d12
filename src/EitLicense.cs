using System;

namespace NorraDex
{
    /// <summary>
    /// The licensee, read from bootstrap.fsl by Program.RefreshLicense.
    /// </summary>
    [Serializable]
    public class EitLicense
    {
        public string Name { get; set; }
        public string Address { get; set; }

        /// <summary>
        /// The licensee text the Logo shows: the name, and the address on the next line.
        /// </summary>
        public string LogoText
        {
            get { return Name + Environment.NewLine + Address; }
        }
    }
}
