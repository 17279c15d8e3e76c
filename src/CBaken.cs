/*
 * Holds one bet: a 12-character race key whose fixed character positions each Get/Set pair reads
 * or rewrites, a few numeric and flag settings, and 54 selection bits packed into a 7-byte array
 * as three columns of 18. SetReadableString fills everything from one fixed-width string.
 * GetKaimeBitString renders the bits back in the same column order that string uses in its
 * characters 23 to 76. The key setters only replace characters inside an existing key, so a key
 * must first come from SetRaceKeyString or SetReadableString.
 */
using System;

namespace BriviLin
{
    public partial class CBaken
    {
        /// <summary>
        /// Starts empty. The getters read positions 0–1, 2–5, 6–7, 8–9 and 10–11, so a key shorter
        /// than 12 characters yields shortened parts and an empty key yields "".
        /// </summary>
        private string m_sRaceKeyString;

        private bool m_bSouNagashi;

        private bool m_bMulti;

        private byte m_bytPollType;

        private int m_intHoushiki;

        private int m_intShikibetsu;

        private int m_lNumUnit;

        /// <summary>
        /// 7 bytes give 56 bits. Only bits 0 to 53 are reachable with Index 1–3 and Num 1–18; Index
        /// 3, Num 18 lands on bit 53, mask 4 of byte 6, so the two lowest bits of that byte stay
        /// unused.
        /// </summary>
        private byte[] m_bytKaimeFlags;

        /// <summary>
        /// Allocates the flag bytes zeroed and clears every setting, so GetKaime reports false for
        /// all positions until bits are set.
        /// </summary>
        public CBaken()
        {
            m_bytKaimeFlags = new byte[7];
            m_sRaceKeyString = "";
            m_bSouNagashi = false;
            m_bMulti = false;
            m_intHoushiki = 0;
            m_intShikibetsu = 0;
            m_lNumUnit = 0;
        }

        public string GetRaceKeyString()
        {
            return m_sRaceKeyString;
        }

        public void SetRaceKeyString(string RHS)
        {
            m_sRaceKeyString = RHS;
        }

        /// <summary>
        /// Walks every index of the key and keeps only positions 0 and 1; for a key "AB1234CDEFGH"
        /// the result is "AB".
        /// </summary>
        public string GetJyoCD()
        {
            int keyLength, idx;
            string JyoCD = "";

            idx = 0;
            keyLength = m_sRaceKeyString.Length;

            // The length check skips the loop on an empty key, where the first pass would
            // otherwise read position 0 of an empty string.
            if (idx < keyLength)
            {
                while (true)
                {
                    switch (idx)
                    {
                        case 0:
                        case 1:
                            JyoCD = JyoCD + m_sRaceKeyString[idx];
                            break;
                    }
                    idx = idx + 1;
                    if (idx >= keyLength)
                        break;
                }
            }

            return JyoCD;
        }

        /// <summary>
        /// Rebuilds the key one character at a time, taking positions 0 and 1 from RHS and every
        /// other position from the current key, so the key keeps its length. RHS characters past
        /// the second are ignored.
        /// </summary>
        public void SetJyoCD(string RHS)
        {
            int keyLength, idx;
            string strJyoCD = "";

            idx = 0;
            keyLength = m_sRaceKeyString.Length;

            if (idx < keyLength)
            {
                while (true)
                {
                    switch (idx)
                    {
                        case 0:
                        case 1:
                            strJyoCD = strJyoCD + RHS[idx];
                            break;
                        default:
                            strJyoCD = strJyoCD + m_sRaceKeyString[idx];
                            break;
                    }
                    idx = idx + 1;
                    if (idx >= keyLength)
                        break;
                }
                // The rebuilt key is assigned only inside the length check, so on an empty key the
                // call changes nothing.
                m_sRaceKeyString = strJyoCD;
            }
        }

        /// <summary>
        /// Collects positions 2 to 5, so "AB1234CDEFGH" yields "1234", while a 4-character key
        /// would yield only "12".
        /// </summary>
        public string GetYear()
        {
            int keyLength, idx;
            string Year = "";

            idx = 0;
            keyLength = m_sRaceKeyString.Length;

            if (idx < keyLength)
            {
                while (true)
                {
                    switch (idx)
                    {
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            Year = Year + m_sRaceKeyString[idx];
                            break;
                    }
                    idx = idx + 1;
                    if (idx >= keyLength)
                        break;
                }
            }

            return Year;
        }

        public void SetYear(string RHS)
        {
            int keyLength, idx;
            string strYear = "";

            idx = 0;
            keyLength = m_sRaceKeyString.Length;

            if (idx < keyLength)
            {
                while (true)
                {
                    switch (idx)
                    {
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            // idx - 2 maps key positions 2–5 onto RHS positions 0–3, so RHS needs
                            // four characters; "9876" turns "AB1234CDEFGH" into "AB9876CDEFGH".
                            strYear = strYear + RHS[idx - 2];
                            break;
                        default:
                            strYear = strYear + m_sRaceKeyString[idx];
                            break;
                    }
                    idx = idx + 1;
                    if (idx >= keyLength)
                        break;
                }
                m_sRaceKeyString = strYear;
            }
        }

        public string GetKaiji()
        {
            int keyLength, idx;
            string Kaiji = "";

            idx = 0;
            keyLength = m_sRaceKeyString.Length;

            if (idx < keyLength)
            {
                while (true)
                {
                    switch (idx)
                    {
                        case 6:
                        case 7:
                            Kaiji = Kaiji + m_sRaceKeyString[idx];
                            break;
                    }
                    idx = idx + 1;
                    if (idx >= keyLength)
                        break;
                }
            }

            return Kaiji;
        }

        public void SetKaiji(string RHS)
        {
            int keyLength, idx;
            string strKaiji = "";

            idx = 0;
            keyLength = m_sRaceKeyString.Length;

            if (idx < keyLength)
            {
                while (true)
                {
                    switch (idx)
                    {
                        case 6:
                        case 7:
                            // Subtracting 6 aligns key positions 6 and 7 with RHS positions 0 and
                            // 1; the rest of the key is copied unchanged.
                            strKaiji = strKaiji + RHS[idx - 6];
                            break;
                        default:
                            strKaiji = strKaiji + m_sRaceKeyString[idx];
                            break;
                    }
                    idx = idx + 1;
                    if (idx >= keyLength)
                        break;
                }
                m_sRaceKeyString = strKaiji;
            }
        }

        public string GetNichiji()
        {
            int keyLength, idx;
            string Nichiji = "";

            idx = 0;
            keyLength = m_sRaceKeyString.Length;

            if (idx < keyLength)
            {
                while (true)
                {
                    switch (idx)
                    {
                        case 8:
                        case 9:
                            Nichiji = Nichiji + m_sRaceKeyString[idx];
                            break;
                    }
                    idx = idx + 1;
                    if (idx >= keyLength)
                        break;
                }
            }

            return Nichiji;
        }

        public void SetNichiji(string RHS)
        {
            int keyLength, idx;
            string strNichiji = "";

            idx = 0;
            keyLength = m_sRaceKeyString.Length;

            if (idx < keyLength)
            {
                while (true)
                {
                    switch (idx)
                    {
                        case 8:
                        case 9:
                            strNichiji = strNichiji + RHS[idx - 8];
                            break;
                        default:
                            strNichiji = strNichiji + m_sRaceKeyString[idx];
                            break;
                    }
                    idx = idx + 1;
                    if (idx >= keyLength)
                        break;
                }
                m_sRaceKeyString = strNichiji;
            }
        }

        /// <summary>
        /// Positions 10 and 11, the last two of a 12-character key; "AB1234CDEFGH" yields "GH".
        /// </summary>
        public string GetR()
        {
            int keyLength, idx;
            string R = "";

            idx = 0;
            keyLength = m_sRaceKeyString.Length;

            if (idx < keyLength)
            {
                while (true)
                {
                    switch (idx)
                    {
                        case 10:
                        case 11:
                            R = R + m_sRaceKeyString[idx];
                            break;
                    }
                    idx = idx + 1;
                    if (idx >= keyLength)
                        break;
                }
            }

            return R;
        }

        public void SetR(string RHS)
        {
            int keyLength, idx;
            string strR = "";

            idx = 0;
            keyLength = m_sRaceKeyString.Length;

            if (idx < keyLength)
            {
                while (true)
                {
                    switch (idx)
                    {
                        case 10:
                        case 11:
                            // Offset 10 maps the final two positions onto RHS. A key longer than
                            // 12 keeps its extra characters, since they fall to the default
                            // branch.
                            strR = strR + RHS[idx - 10];
                            break;
                        default:
                            strR = strR + m_sRaceKeyString[idx];
                            break;
                    }
                    idx = idx + 1;
                    if (idx >= keyLength)
                        break;
                }
                m_sRaceKeyString = strR;
            }
        }

        public bool GetSouNagashi()
        {
            return m_bSouNagashi;
        }

        public void SetSouNagashi(bool RHS)
        {
            m_bSouNagashi = RHS;
        }

        public bool GetMulti()
        {
            return m_bMulti;
        }

        public void SetMulti(bool RHS)
        {
            m_bMulti = RHS;
        }

        public int GetHoushiki()
        {
            return m_intHoushiki;
        }

        public void SetHoushiki(int RHS)
        {
            m_intHoushiki = RHS;
        }

        public int GetShikibetsu()
        {
            return m_intShikibetsu;
        }

        public void SetShikibetsu(int RHS)
        {
            m_intShikibetsu = RHS;
        }

        public int GetNumUnit()
        {
            return m_lNumUnit;
        }

        public void SetNumUnit(int RHS)
        {
            m_lNumUnit = RHS;
        }

        /// <summary>
        /// Emits '1' for a set bit and '0' for a clear one, for bits 0 to 53 in order, giving a
        /// 54-character string.
        /// </summary>
        public string GetKaimeBitString()
        {
            string strKaimeBitString = null;
            uint i;
            int j;

            j = 0;
            do
            {
                // Column j starts at bit j * 18, so the columns begin at bits 0, 18 and 36, and
                // the inner loop covers 18 bits each.
                i = (uint)(j * 18);
                var k = 18u;
                do
                {
                    // Math.Pow(2, 7 - (i & 7)) builds the same most-significant-first mask as
                    // GetKaime; bit 20 lies in byte 2 and tests 2^3 = 8.
                    if ((m_bytKaimeFlags[(int)(i >> 3)] & (int)Math.Pow(2, 7u - (i & 7u))) != 0)
                        strKaimeBitString = strKaimeBitString + "1";
                    else
                        strKaimeBitString = strKaimeBitString + "0";
                    i += 1u;
                    k -= 1u;
                } while (k > 0u);
                j = j + 1;
            } while (j < 3);

            return strKaimeBitString;
        }

        /// <summary>
        /// Parses a fixed-width record of at least 77 characters: 0–11 race key, 12–13 Houshiki,
        /// 14–15 Shikibetsu, 16 SouNagashi, 17 Multi, 18–22 NumUnit, then 54 selection characters.
        /// A shorter string throws ArgumentOutOfRangeException from Substring, and non-numeric text
        /// in a number field throws from Convert.ToInt32.
        /// </summary>
        public void SetReadableString(string RHS)
        {
            int i = 0, position = 0;
            int l = 0, kaimeIndex, start;

            m_sRaceKeyString = RHS.Substring(0, 12);
            m_intHoushiki = Convert.ToInt32(RHS.Substring(12, 2));
            m_intShikibetsu = Convert.ToInt32(RHS.Substring(14, 2));

            // Any digit other than 0 sets the flag, so "1" and "7" both give true.
            if (Convert.ToInt32(RHS.Substring(16, 1)) != 0)
                m_bSouNagashi = true;
            else
                m_bSouNagashi = false;

            if (Convert.ToInt32(RHS.Substring(17, 1)) != 0)
                m_bMulti = true;
            else
                m_bMulti = false;

            m_lNumUnit = Convert.ToInt32(RHS.Substring(18, 5));

            kaimeIndex = 0;
            // Selection characters begin right after the five-digit NumUnit field, so a field of
            // "00300" before them gives a NumUnit of 300.
            start = 23;
            while (true)
            {
                i = 0;
                position = start;
                while (true)
                {
                    l = i + 1;
                    // kaimeIndex + 1 and l are the 1-based Index and Num that SetKaime expects.
                    // Only the exact character "1" sets a bit, and every one of the 54 bits is
                    // rewritten, so no earlier selection survives.
                    SetKaime(kaimeIndex + 1, l, RHS.Substring(position, 1) == "1");
                    i = l;
                    position++;

                    if (i >= 18)
                        break;
                }
                kaimeIndex = kaimeIndex + 1;
                start = position;

                // Each column advances position by 18, from 23 to 41, then 59, then 77, where the
                // loop stops after three columns.
                if (position >= 77)
                    break;
            }
        }

        // Index is the column (1 to 3), Num the horse or frame number (1 to 18): bit
        // (Index - 1) * 18 + (Num - 1) of m_bytKaimeFlags, highest bit of each byte first.
        public bool GetKaime(int Index, int Num)
        {
            uint i = (uint)((Index - 1) * 18 + (Num - 1));
            // Example: Index 2, Num 5 gives i = 22, byte 22 >> 3 = 2 and mask 1 << (7 - 6) = 2.
            // Num 19 in column 1 reaches the same bit as Num 1 in column 2.
            return (m_bytKaimeFlags[(int)(i >> 3)] & (1 << (int)(7u - (i & 7u)))) != 0;
        }

        /// <summary>
        /// Finds the bit exactly as GetKaime does, then ORs in the mask or ANDs with its
        /// complement, so the other seven bits of that byte are left unchanged.
        /// </summary>
        public void SetKaime(int Index, int Num, bool RHS)
        {
            uint i = (uint)((Index - 1) * 18 + (Num - 1));
            if (RHS)
                m_bytKaimeFlags[(int)(i >> 3)] |= (byte)(1 << (int)(7u - (i & 7u)));
            else
                m_bytKaimeFlags[(int)(i >> 3)] &= (byte)~(1 << (int)(7u - (i & 7u)));
        }

        /// <summary>
        /// Returns the live array itself. Writes a caller makes to it change this bet's selections,
        /// and later SetKaime calls show up in an array already handed out.
        /// </summary>
        public byte[] GetUmabanWakubanBits()
        {
            return m_bytKaimeFlags;
        }
    }
}
