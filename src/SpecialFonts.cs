using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Drawing;
using System.Drawing.Text;

namespace NorraDex
{
    /// <summary>
    /// Loads TrueType fonts embedded in the assembly so labels can use them without installing them
    /// on the machine.
    /// </summary>
    public class SpecialFonts
    {
        #region P/Invoke

        [DllImport("gdi32.dll")]
        static extern IntPtr AddFontMemResourceEx(byte[] pbFont, int cbFont, IntPtr pdv, out uint pcFonts);  // DWORD* numFonts

        [DllImport("gdi32.dll")]
        internal static extern bool RemoveFontMemResourceEx(IntPtr fh);

        #endregion
        /// <summary>
        /// Shared by every call. Each GetFont call replaces m_pfc, and m_pfcs keeps every loaded
        /// collection, whose families the fonts already returned use.
        /// </summary>
        static IntPtr m_fh = IntPtr.Zero;
        static PrivateFontCollection m_pfc = null;
        static List<PrivateFontCollection> m_pfcs = new List<PrivateFontCollection>();

        /// <summary>
        /// returns stacatto 555 with specified font size
        /// </summary>
        /// <example>StacattoLabel.Font = SpecialFonts.Stacatto555(12);</example>
        /// <param name="size">the size of the font</param>
        public static Font Stacatto555(float size)
        {
            // The resource name must match the embedded manifest name, including the NorraDex
            // namespace prefix and the .TTF case. If it does not match, the stream is null and
            // Length throws.
            return GetFont("NorraDex.Stacatto555.TTF", size);
        }

        /// <summary>
        /// returns billboard with specified font size
        /// </summary>
        /// <example>StacattoLabel.Font = SpecialFonts.Billboard(12);</example>
        /// <param name="size">the size of the font</param>
        public static Font Billboard(float size)
        {
            return GetFont("NorraDex.Billboard.TTF", size);
        }

        /// <summary>
        /// returns billboard italic with specified font size
        /// </summary>
        /// <example>StacattoLabel.Font = SpecialFonts.BillboardItaltic(12);</example>
        /// <param name="size">the size of the font</param>
        public static Font BillboardItaltic(float size)
        {
            return GetFont("NorraDex.BillboardItalic.TTF", size);
        }


        private static Font GetFont(string fileName, float size)
        {
            Font ret = null;
            System.IO.Stream fontStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName);
            byte[] fontdata = new byte[fontStream.Length];
            // A single Read call is relied on to fill the whole buffer.
            fontStream.Read(fontdata, 0, (int)fontStream.Length);

            //we have to get round-about way because using Font(family, FontFamily) doesn't work
            uint cFonts;
            // Registers the font with GDI as well, which GDI-based text rendering in controls
            // needs. The returned handle is not stored in m_fh.
            AddFontMemResourceEx(fontdata, fontdata.Length, (IntPtr)0, out cFonts);
            IntPtr pFont = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(fontdata.Length);

            System.Runtime.InteropServices.Marshal.Copy(fontdata, 0, pFont, fontdata.Length);
            m_pfc = new PrivateFontCollection();
            m_pfcs.Add(m_pfc);
            m_pfc.AddMemoryFont(pFont, fontdata.Length);
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pFont);

            // Returns null when the data held no font family, so callers must allow for a null
            // Font.
            if (m_pfc.Families.Length > 0)
            {
                ret = new System.Drawing.Font(m_pfc.Families[0], size);
                return ret;
            }
            return ret;
        }

    }
}
