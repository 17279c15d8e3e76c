/*
 * Models one purchased bet (a CKounyuItem) that holds a date and a cached display string, and
 * wraps a CBaken that stores the race key, the type code (shikibetsu), the method code (houshiki),
 * the SouNagashi and Multi flags, the unit count, and a grid of 3 rows by 18 numbers holding the
 * selections. Most getters and setters simply forward to that CBaken. MakeSubItems reads the two
 * codes and calls one expansion routine, which rebuilds m_SubItems as the sorted list of single
 * combinations that the grid stands for. GetnumBet and GetSubItem then read that list.
 * MakeKaimeString, or GetKaimeColStr on first use, builds a text label from the same grid.
 */
using System;

namespace BriviLin
{
    internal class CKounyuItem
    {
        
        /// <summary>
        /// The start offsets chain end to end: each equals the previous start plus its size, so
        /// 0+77=77, 77+8=85, 85+2=87 and 87+4=91.
        /// </summary>
        private static int START_BKN_POS = 0;
        
        private static int START_YMD_POS = 77;
        
        private static int START_TOS_POS = 85;
        
        private static int START_SUB_CNT_POS = 87;
        
        private static int START_SUB_PER_POS = 91;
        
        private static int SIZE_BKN = 77;
        
        private static int SIZE_YMD = 8;
        
        private static int SIZE_TOS = 2;
        
        private static int SIZE_SUB_CNT = 4;
        
        private static int SIZE_SUB_ITEM = 6;
        
        private static int SIZE_SUB_PER = 2;
        
        /// <summary>
        /// Offsets 2 and 4 match the 2-character step that SIZE_SUB_PER gives from a base of 0.
        /// </summary>
        private static int START_POS_SND = 2;
        
        private static int START_POS_TRD = 4;
        
        /// <summary>
        /// 19 is the sum of the three sizes that follow: 8 + 9 + 2.
        /// </summary>
        private static int SIZE_FUKAJOHO = 19;
        
        private static int SIZE_FUKA_ODDS = 8;
        
        private static int SIZE_FUKA_HARAI_KINGAKU = 9;
        
        private static int SIZE_FUKA_HARAI_STATUS = 2;
        
        private static int START_POS_FUKA_ODDS = 0;
        
        /// <summary>
        /// Worked out from the two fields above it: 8 + 0 = 8, so the value that follows the
        /// 8-character odds begins at offset 8.
        /// </summary>
        private static int START_POS_FUKA_HARAI = CKounyuItem.SIZE_FUKA_ODDS + CKounyuItem.START_POS_FUKA_ODDS;
        
        private static int SIZE_RIREKI_ODDS = 8;
        
        private static int SIZE_RIREKI_HARAI_KINGAKU = 9;
        
        private static int SIZE_RIREKI_HARAI_STATUS = 2;
        
        /// <summary>
        /// 6 equals SIZE_SUB_ITEM, and the value at 14 begins right after the 8 characters that
        /// start at 6 (6 + 8 = 14).
        /// </summary>
        private static int START_POS_RIREKI_ODDS = 6;
        
        private static int START_POS_RIREKI_HARAI = 14;
        
        /// <summary>
        /// Set only through SetYMD; nothing in this class reads or parses it.
        /// </summary>
        private string m_sYMD;
        
        /// <summary>
        /// Cached display text. Only MakeKaimeString assigns it, so it keeps its old value after
        /// later changes to the grid until MakeKaimeString runs again.
        /// </summary>
        private string m_sKaimeString;
        
        private string m_sOdds;
        
        private string m_sTosu;
        
        /// <summary>
        /// Filled by MakeSubItems with one entry per single combination. The constructor sets it to
        /// an empty array, never null.
        /// </summary>
        private CKounyuItem.t_SubItem[] m_SubItems;
        
        /// <summary>
        /// Backing store for all bet data. The constructor creates it, and no shown code replaces
        /// it.
        /// </summary>
        private CBaken m_Baken;
        
        /// <summary>
        /// Gives the count from the last MakeSubItems or SetnumBet call, or 0 on a fresh instance.
        /// </summary>
        public int GetnumBet()
        {
            return this.m_SubItems.Length;
        }
        
        /// <summary>
        /// Array.Resize keeps the existing entries up to the new length and pads with null when
        /// growing, so GetSubItem on a padded index returns null.
        /// </summary>
        public void SetnumBet(int RHS)
        {
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, RHS);
        }
        
        public string GetYMD()
        {
            return this.m_sYMD;
        }
        
        public void SetYMD(string RHS)
        {
            this.m_sYMD = RHS;
        }
        
        /// <summary>
        /// Builds a new CRaceKey from the CBaken key string on every call, so changing the returned
        /// object has no effect on this item.
        /// </summary>
        public CRaceKey GetRaceKey()
        {
            CRaceKey result = new CRaceKey();
            result.SetKeyString(this.m_Baken.GetRaceKeyString());
            return result;
        }
        
        public string GetRaceKeyString()
        {
            return this.m_Baken.GetRaceKeyString();
        }
        
        public void SetRaceKeyString(string RHS)
        {
            this.m_Baken.SetRaceKeyString(RHS);
        }
        
        public string GetJyoCD()
        {
            return this.m_Baken.GetJyoCD();
        }
        
        public void SetJyoCD(string RHS)
        {
            this.m_Baken.SetJyoCD(RHS);
        }
        
        public string GetYear()
        {
            return this.m_Baken.GetYear();
        }
        
        public void SetYear(string RHS)
        {
            this.m_Baken.SetYear(RHS);
        }
        
        public string GetKaiji()
        {
            return this.m_Baken.GetKaiji();
        }
        
        public void SetKaiji(string RHS)
        {
            this.m_Baken.SetKaiji(RHS);
        }
        
        public string GetNichiji()
        {
            return this.m_Baken.GetNichiji();
        }
        
        public void SetNichiji(string RHS)
        {
            this.m_Baken.SetNichiji(RHS);
        }
        
        public string GetR()
        {
            return this.m_Baken.GetR();
        }
        
        public void SetR(string RHS)
        {
            this.m_Baken.SetR(RHS);
        }
        
        public bool GetSouNagashi()
        {
            return this.m_Baken.GetSouNagashi();
        }
        
        public void SetSouNagashi(bool RHS)
        {
            this.m_Baken.SetSouNagashi(RHS);
        }
        
        public bool GetMulti()
        {
            return this.m_Baken.GetMulti();
        }
        
        public void SetMulti(bool RHS)
        {
            this.m_Baken.SetMulti(RHS);
        }
        
        public int GetHoushiki()
        {
            return this.m_Baken.GetHoushiki();
        }
        
        public void SetHoushiki(int RHS)
        {
            this.m_Baken.SetHoushiki(RHS);
        }
        
        public int GetShikibetsu()
        {
            return this.m_Baken.GetShikibetsu();
        }
        
        public void SetShikibetsu(int RHS)
        {
            this.m_Baken.SetShikibetsu(RHS);
        }
        
        /// <summary>
        /// Loads all three rows from a flag string of 54 characters: row 1 from characters 0–17,
        /// row 2 from 18–35, row 3 from 36–53. Only the character '1' marks a number as selected;
        /// any other character clears it. For example, row 2 number 5 is read from index 18 + 5 − 1
        /// = 22. A shorter string makes Substring throw, and a null string throws before any row is
        /// set.
        /// </summary>
        public void SetKaime(string kaime)
        {
            int index = 1;
            int offset = 0;
            do
            {
                // Numbers run from 1 to 18, so character offset+num-1 maps number 1 to the first
                // character of the current row block.
                for (int num = 1; num <= 18; num++)
                {
                    this.m_Baken.SetKaime(index, num, kaime.Substring(offset + num - 1, 1) == "1");
                }
                index++;
                // The loop stops when offset reaches 54, after exactly three blocks of 18.
                offset += 18;
            }
            while (offset < 54);
        }
        
        public void SetKaime(int Index, int Num, bool RHS)
        {
            this.m_Baken.SetKaime(Index, Num, RHS);
        }
        
        public bool GetKaime(int Index, int Num)
        {
            return this.m_Baken.GetKaime(Index, Num);
        }
        
        /// <summary>
        /// Gives the lowest selected number in row 1, or 0 when the row is empty. The row-2 and
        /// row-3 versions below work the same way. When several numbers are selected, only the
        /// lowest is reported.
        /// </summary>
        public int Getkaime1()
        {
            for (int i = 1; i <= 18; i++)
            {
                if (this.m_Baken.GetKaime(1, i))
                {
                    return i;
                }
            }
            return 0;
        }
        
        public int Getkaime2()
        {
            for (int i = 1; i <= 18; i++)
            {
                if (this.m_Baken.GetKaime(2, i))
                {
                    return i;
                }
            }
            return 0;
        }
        
        public int Getkaime3()
        {
            for (int i = 1; i <= 18; i++)
            {
                if (this.m_Baken.GetKaime(3, i))
                {
                    return i;
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Makes RHS the only selected number in row 1 by writing every one of the 18 columns. A
        /// value outside 1–18 clears the whole row. Setkaime2 and Setkaime3 do the same for rows 2
        /// and 3.
        /// </summary>
        public void Setkaime1(int RHS)
        {
            int i = 1;
            do
            {
                bool selected = i == RHS;
                this.m_Baken.SetKaime(1, i, selected);
                i++;
            }
            while (i <= 18);
        }
        
        public void Setkaime2(int RHS)
        {
            int i = 1;
            do
            {
                bool selected = i == RHS;
                this.m_Baken.SetKaime(2, i, selected);
                i++;
            }
            while (i <= 18);
        }
        
        public void Setkaime3(int RHS)
        {
            int i = 1;
            do
            {
                bool selected = i == RHS;
                this.m_Baken.SetKaime(3, i, selected);
                i++;
            }
            while (i <= 18);
        }
        
        /// <summary>
        /// Reads the CBaken unit count under this name, with no conversion in between.
        /// </summary>
        public int GetKounyuKingaku()
        {
            return this.m_Baken.GetNumUnit();
        }
        
        public void SetKounyuKingaku(int RHS)
        {
            this.m_Baken.SetNumUnit(RHS);
        }
        
        public string GetKaimeBitString()
        {
            return this.m_Baken.GetKaimeBitString();
        }
        
        /// <summary>
        /// Builds the label lazily. A null or empty cache triggers MakeKaimeString, and any other
        /// value is returned as it is, even if the grid has changed since it was built.
        /// </summary>
        public string GetKaimeColStr()
        {
            string result;
            if (!string.IsNullOrEmpty(this.m_sKaimeString))
            {
                result = this.m_sKaimeString;
            }
            else
            {
                this.MakeKaimeString();
                result = this.m_sKaimeString;
            }
            return result;
        }
        
        /// <summary>
        /// Always returns a freshly built number listing, whatever the method code, and neither
        /// reads nor writes the cache.
        /// </summary>
        public string GetKaimeStr()
        {
            return this.GetTsujoKaimeStr();
        }
        
        /// <summary>
        /// Method 0 gets the full number listing from GetTsujoKaimeStr. Any other method gets the
        /// type name, a space and the method name, for example type 8 with method 2 gives "3連単
        /// BOX". "ﾏﾙﾁ" is appended with no space when Multi is set. If GetHoushikiName returns
        /// null, concatenation treats it as an empty string, leaving the type name and a trailing
        /// space.
        /// </summary>
        public void MakeKaimeString()
        {
            if (this.m_Baken.GetHoushiki() == 0)
            {
                this.m_sKaimeString = this.GetTsujoKaimeStr();
            }
            else
            {
                this.m_sKaimeString = this.GetShikibetsuName(this.m_Baken.GetShikibetsu()) + " " + this.GetHoushikiName(this.m_Baken.GetHoushiki(), this.m_Baken.GetShikibetsu());
                if (this.m_Baken.GetMulti())
                {
                    this.m_sKaimeString += "ﾏﾙﾁ";
                }
            }
        }
        
        public string ShikibetsuName()
        {
            return this.GetShikibetsuName(this.m_Baken.GetShikibetsu());
        }

        // 方式と式別に応じて買い目を展開し、買い目数を返します。通常はその1点です。
        public int MakeSubItems()
        {
            // Type codes picked out below: 3 uses frame numbers 1–8, 4 and 5 share the unordered
            // pair routines, 6 and 8 are ordered, and 7 is an unordered triple.
            int shikibetsu = this.m_Baken.GetShikibetsu();
            bool waku = shikibetsu == 3;
            bool umaWide = shikibetsu == 4 || shikibetsu == 5;
            // Emptying the array first means that any method and type pair with no routine below
            // (for example method 2 with type 1, method 4 with type 7, or methods 9 and 10) leaves
            // the count at 0 instead of keeping the old list.
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 0);
            switch (this.m_Baken.GetHoushiki())
            {
                // A normal bet becomes exactly one entry made from the lowest selected number of
                // each row, with 0 for any empty row. With one element there is nothing to sort.
                case 0:
                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                    subItem.iKaime[0] = this.Getkaime1();
                    subItem.iKaime[1] = this.Getkaime2();
                    subItem.iKaime[2] = this.Getkaime3();
                    this.m_SubItems = new CKounyuItem.t_SubItem[] { subItem };
                    break;
                // Formation: rows 1, 2 and 3 each list the allowed numbers for their position.
                // Types 1 and 2 read only row 1.
                case 1:
                    if (shikibetsu == 1 || shikibetsu == 2) this.MakeSubItemsFormationTanFuku();
                    else if (waku) this.MakeSubItemsFormationWaku();
                    else if (umaWide) this.MakeSubItemsFormationUmaWide();
                    else if (shikibetsu == 6) this.MakeSubItemsFormationUT();
                    else if (shikibetsu == 7) this.MakeSubItemsFormationU3F();
                    else if (shikibetsu == 8) this.MakeSubItemsFormationU3T();
                    break;
                // Box: every selection is in row 1 and is combined with the others. Types 1 and 2
                // have no box routine.
                case 2:
                    if (waku) this.MakeSubItemsBoxWaku();
                    else if (umaWide) this.MakeSubItemsBoxUmaWide();
                    else if (shikibetsu == 6) this.MakeSubItemsBoxUT();
                    else if (shikibetsu == 7) this.MakeSubItemsBoxU3F();
                    else if (shikibetsu == 8) this.MakeSubItemsBoxU3T();
                    break;
                // Single-axis flow: the axis is the lowest selected number in row 1, and the
                // partners come from row 3, or from every number when SouNagashi is set.
                case 3:
                    if (waku) this.MakeSubItemsNagashi1Waku();
                    else if (umaWide) this.MakeSubItemsNagashi1UmaWide();
                    else if (shikibetsu == 6) this.MakeSubItemsNagashi1UT();
                    else if (shikibetsu == 7) this.MakeSubItemsNagashi1U3F();
                    else if (shikibetsu == 8) this.MakeSubItemsNagashi1U3T();
                    break;
                // Axis fixed in second place, available for types 6 and 8 only.
                case 4:
                    if (shikibetsu == 6) this.MakeSubItemsNagashi2UT();
                    else if (shikibetsu == 8) this.MakeSubItemsNagashi2U3T();
                    break;
                case 5:
                    if (shikibetsu == 8) this.MakeSubItemsNagashi3U3T();
                    break;
                // Two axes taken from rows 1 and 2. Type 7 treats them as unordered, and type 8
                // puts them first and second.
                case 6:
                    if (shikibetsu == 7) this.MakeSubItemsNagashi12U3F();
                    else if (shikibetsu == 8) this.MakeSubItemsNagashi12U3T();
                    break;
                // Methods 7 and 8 put the two axes in places 1 and 3, or in places 2 and 3, for
                // type 8 only.
                case 7:
                    if (shikibetsu == 8) this.MakeSubItemsNagashi13U3T();
                    break;
                case 8:
                    if (shikibetsu == 8) this.MakeSubItemsNagashi23U3T();
                    break;
            }
            // Each routine resizes the array to its exact count, so this is the number of
            // combinations made.
            return this.m_SubItems.Length;
        }

        /// <summary>
        /// Valid indexes run from 0 to GetnumBet() − 1. Any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        public CKounyuItem.t_SubItem GetSubItem(int index)
        {
            return this.m_SubItems[index];
        }

        /// <summary>
        /// One single combination. Sorting by Array.Sort depends on CompareTo below.
        /// </summary>
        public class t_SubItem : IComparable
        {
            /// <summary>
            /// Position 0 is first place, or the lower number of an unordered bet. Positions not
            /// used by the bet type stay 0, as in pair types where index 2 is always 0.
            /// </summary>
            public int[] iKaime = new int[3];
            
            public int lHaraiModoshiKingaku;
            
            public int lHaraiModoshiStatus;
            
            public t_SubItem()
            {
                this.iKaime[0] = 0;
                this.iKaime[1] = 0;
                this.iKaime[2] = 0;
            }
            
            /// <summary>
            /// Compares position 0, then 1, then 2, so (2,5,0) comes before (2,7,0), which comes
            /// before (3,1,0). An argument that is null or not a t_SubItem compares as equal (0).
            /// </summary>
            public virtual int CompareTo(object obj)
            {
                CKounyuItem.t_SubItem other = obj as CKounyuItem.t_SubItem;
                if (other != null)
                {
                    if (this.iKaime[0] < other.iKaime[0])
                    {
                        return -1;
                    }
                    if (this.iKaime[0] > other.iKaime[0])
                    {
                        return 1;
                    }
                    if (this.iKaime[1] < other.iKaime[1])
                    {
                        return -1;
                    }
                    if (this.iKaime[1] > other.iKaime[1])
                    {
                        return 1;
                    }
                    if (this.iKaime[2] < other.iKaime[2])
                    {
                        return -1;
                    }
                    if (this.iKaime[2] > other.iKaime[2])
                    {
                        return 1;
                    }
                }
                return 0;
            }
        }
        
        /// <summary>
        /// Lists every selected number, reading row 1 to row 3 and going up through each row. All
        /// numbers share one separator, so row 1 {3} and row 2 {7} with type 6 give "馬単 3→7". With
        /// nothing selected, the result is the type name and a trailing space.
        /// </summary>
        private string GetTsujoKaimeStr()
        {
            string kaimeText = "";
            int shikibetsu = this.m_Baken.GetShikibetsu();
            string separator;
            // Types 6 and 8 are the ordered types in the expansion routines, and they get the
            // arrow. All other types get a hyphen.
            if (shikibetsu != 6 && shikibetsu != 8)
            {
                separator = "-";
            }
            else
            {
                separator = "→";
            }
            int index = 1;
            do
            {
                // The bound of 19 is not included, so numbers 1 to 18 are checked, matching the
                // other loops.
                for (int num = 1; num < 19; num++)
                {
                    if (this.m_Baken.GetKaime(index, num))
                    {
                        if (kaimeText == "")
                        {
                            kaimeText = Convert.ToString(num);
                        }
                        else
                        {
                            kaimeText += separator;
                            kaimeText += Convert.ToString(num);
                        }
                    }
                }
                index++;
            }
            while (index < 4);
            return this.GetShikibetsuName(this.m_Baken.GetShikibetsu()) + " " + kaimeText;
        }
        
        /// <summary>
        /// Codes 1–8 map to fixed names. Any other code gives "未対応" followed by the code, for
        /// example 9 gives "未対応9".
        /// </summary>
        private string GetShikibetsuName(int Shikibetsu)
        {
            switch (Shikibetsu)
            {
                case 1:
                    return "単勝";
                case 2:
                    return "複勝";
                case 3:
                    return "枠連";
                case 4:
                    return "馬連";
                case 5:
                    return "ﾜｲﾄﾞ";
                case 6:
                    return "馬単";
                case 7:
                    return "3連複";
                case 8:
                    return "3連単";
            }
            return "未対応" + Convert.ToString(Shikibetsu);
        }
        
        /// <summary>
        /// The name for method 3 depends on the type: 3, 4 and 5 share one name, 6 and 8 share
        /// another, and 7 has its own. Method 3 with any other type, and method 6 with a type other
        /// than 7 or 8, leave text null, and null is what is returned.
        /// </summary>
        private string GetHoushikiName(int Houshiki, int Shikibetsu)
        {
            string text = null;
            switch (Houshiki)
            {
                case 0:
                    text = "通常";
                    break;
                case 1:
                    text = "ﾌｫｰﾒｰｼｮﾝ";
                    break;
                case 2:
                    text = "BOX";
                    break;
                case 3:
                    switch (Shikibetsu)
                    {
                        case 3:
                        case 4:
                        case 5:
                            text = "流し";
                            break;
                        case 6:
                        case 8:
                            text = "1着流し";
                            break;
                        case 7:
                            text = "1軸流し";
                            break;
                    }
                    break;
                case 4:
                    text = "2着流し";
                    break;
                case 5:
                    text = "3着流し";
                    break;
                case 6:
                    if (Shikibetsu == 7)
                    {
                        text = "2軸流し";
                    }
                    else
                    {
                        if (Shikibetsu == 8)
                        {
                            text = "1,2着流し";
                        }
                    }
                    break;
                case 7:
                    text = "1,3着流し";
                    break;
                case 8:
                    text = "2,3着流し";
                    break;
                case 9:
                    text = "1軸指定流し";
                    break;
                case 10:
                    text = "2軸指定流し";
                    break;
                default:
                    text = "未対応";
                    break;
            }
            return text;
        }
        
        /// <summary>
        /// Box for frame numbers. Row 1 holds the frames, and each pair of distinct selected frames
        /// is stored smaller first. For example, {2,5,7} gives (2,5), (2,7) and (5,7).
        /// </summary>
        private void MakeSubItemsBoxWaku()
        {
            int count = 0;
            // 56 slots are more than the 28 distinct pairs that 8 frames can form, so count cannot
            // run past the end.
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 56);
            for (int first = 1; first <= 8; first++)
            {
                if (this.m_Baken.GetKaime(1, first))
                {
                    // The inner loop starts at first, and the test first < second rejects the
                    // equal pair, so each pair is made once and a frame is never paired with
                    // itself.
                    for (int second = first; second <= 8; second++)
                    {
                        if (this.m_Baken.GetKaime(1, second) && first < second)
                        {
                            CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                            this.m_SubItems[count] = subItem;
                            this.m_SubItems[count].iKaime[0] = first;
                            this.m_SubItems[count].iKaime[1] = second;
                            this.m_SubItems[count].iKaime[2] = 0;
                            count++;
                        }
                    }
                }
            }
            // Trims the unused slots, which are still null, before sorting. Sorting would fail on
            // null entries if they were left in.
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Same as the frame box but over numbers 1–18. 306 slots cover the 153 possible pairs.
        /// {1,4,9} gives (1,4), (1,9) and (4,9).
        /// </summary>
        private void MakeSubItemsBoxUmaWide()
        {
            int count = 0;
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 306);
            for (int first = 1; first <= 18; first++)
            {
                if (this.m_Baken.GetKaime(1, first))
                {
                    for (int second = first; second <= 18; second++)
                    {
                        if (this.m_Baken.GetKaime(1, second) && first < second)
                        {
                            CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                            this.m_SubItems[count] = subItem;
                            this.m_SubItems[count].iKaime[0] = first;
                            this.m_SubItems[count].iKaime[1] = second;
                            this.m_SubItems[count].iKaime[2] = 0;
                            count++;
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Ordered box: every selected number is paired with every other selected number in both
        /// orders, so {2,5} gives (2,5) and (5,2). The 18 × 17 = 306 ordered pairs fill the array
        /// exactly.
        /// </summary>
        private void MakeSubItemsBoxUT()
        {
            int count = 0;
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 306);
            for (int first = 1; first <= 18; first++)
            {
                if (this.m_Baken.GetKaime(1, first))
                {
                    for (int second = 1; second <= 18; second++)
                    {
                        if (this.m_Baken.GetKaime(1, second) && first != second)
                        {
                            CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                            this.m_SubItems[count] = subItem;
                            this.m_SubItems[count].iKaime[0] = first;
                            this.m_SubItems[count].iKaime[1] = second;
                            this.m_SubItems[count].iKaime[2] = 0;
                            count++;
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Unordered triple box: only strictly ascending triples pass, so each set of three appears
        /// once. {1,3,6,8} gives C(4,3) = 4 entries. 816 is C(18,3), the largest possible count.
        /// </summary>
        private void MakeSubItemsBoxU3F()
        {
            int count = 0;
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 816);
            for (int first = 1; first <= 18; first++)
            {
                if (this.m_Baken.GetKaime(1, first))
                {
                    for (int second = 1; second <= 18; second++)
                    {
                        if (this.m_Baken.GetKaime(1, second))
                        {
                            for (int third = 1; third <= 18; third++)
                            {
                                // The order checks sit in the innermost test, so all three loops
                                // still run in full for every selected number. This costs time but
                                // does not change the result.
                                if (this.m_Baken.GetKaime(1, third) && first < second && second < third)
                                {
                                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                                    this.m_SubItems[count] = subItem;
                                    this.m_SubItems[count].iKaime[0] = first;
                                    this.m_SubItems[count].iKaime[1] = second;
                                    this.m_SubItems[count].iKaime[2] = third;
                                    count++;
                                }
                            }
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Ordered triple box: every arrangement of three distinct selected numbers. {1,2,3} gives
        /// 6 entries. 4896 = 18 × 17 × 16, the largest possible count.
        /// </summary>
        private void MakeSubItemsBoxU3T()
        {
            int count = 0;
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 4896);
            for (int first = 1; first <= 18; first++)
            {
                if (this.m_Baken.GetKaime(1, first))
                {
                    for (int second = 1; second <= 18; second++)
                    {
                        if (this.m_Baken.GetKaime(1, second))
                        {
                            for (int third = 1; third <= 18; third++)
                            {
                                if (this.m_Baken.GetKaime(1, third) && first != second && second != third && first != third)
                                {
                                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                                    this.m_SubItems[count] = subItem;
                                    this.m_SubItems[count].iKaime[0] = first;
                                    this.m_SubItems[count].iKaime[1] = second;
                                    this.m_SubItems[count].iKaime[2] = third;
                                    count++;
                                }
                            }
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Types 1 and 2 under the formation method: one entry for each number selected in row 1,
        /// with the other positions left at 0. 171 slots are far more than the 18 needed.
        /// </summary>
        private void MakeSubItemsFormationTanFuku()
        {
            int count = 0;
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 171);
            for (int first = 1; first <= 18; first++)
            {
                if (this.m_Baken.GetKaime(1, first))
                {
                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                    this.m_SubItems[count] = subItem;
                    this.m_SubItems[count].iKaime[0] = first;
                    this.m_SubItems[count].iKaime[1] = 0;
                    this.m_SubItems[count].iKaime[2] = 0;
                    count++;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Frame formation: row 1 × row 2, with each pair stored smaller first. The same frame
        /// twice, (n,n), is allowed only when row 3 also has n selected. A linear search skips
        /// pairs that are already stored, so row 1 {1,3} with row 2 {1,3} gives (1,3) once, plus
        /// (1,1) or (3,3) if row 3 selects them. The 8 × 8 = 64 slots cover every pair that can be
        /// visited.
        /// </summary>
        private void MakeSubItemsFormationWaku()
        {
            int count = 0;
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 64);
            for (int first = 1; first <= 8; first++)
            {
                if (this.m_Baken.GetKaime(1, first))
                {
                    for (int second = 1; second <= 8; second++)
                    {
                        if (this.m_Baken.GetKaime(2, second))
                        {
                            // When first equals second but row 3 does not select it, neither this
                            // branch nor the first > second branch runs, so the pair is dropped.
                            if (first < second || (first == second && this.m_Baken.GetKaime(3, first)))
                            {
                                bool found = false;
                                for (int n = 0; n < count; n++)
                                {
                                    int[] iKaime = this.m_SubItems[n].iKaime;
                                    if (iKaime[0] == first && iKaime[1] == second)
                                    {
                                        found = true;
                                    }
                                }
                                if (found)
                                {
                                    continue;
                                }
                                CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = first;
                                this.m_SubItems[count].iKaime[1] = second;
                                this.m_SubItems[count].iKaime[2] = 0;
                                count++;
                            }
                            else if (first > second)
                            {
                                bool found = false;
                                for (int n = 0; n < count; n++)
                                {
                                    int[] iKaime = this.m_SubItems[n].iKaime;
                                    if (iKaime[0] == second && iKaime[1] == first)
                                    {
                                        found = true;
                                    }
                                }
                                if (found)
                                {
                                    continue;
                                }
                                CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = second;
                                this.m_SubItems[count].iKaime[1] = first;
                                this.m_SubItems[count].iKaime[2] = 0;
                                count++;
                            }
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Formation for unordered number pairs: like the frame version, but an equal pair is never
        /// made, because neither the &lt; branch nor the &gt; branch matches it. For example, row 1
        /// {1,2} with row 2 {2,3} gives (1,2), (1,3) and (2,3). 18 × 18 = 324 slots.
        /// </summary>
        private void MakeSubItemsFormationUmaWide()
        {
            int count = 0;
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 324);
            for (int first = 1; first <= 18; first++)
            {
                if (this.m_Baken.GetKaime(1, first))
                {
                    for (int second = 1; second <= 18; second++)
                    {
                        if (this.m_Baken.GetKaime(2, second))
                        {
                            if (first < second)
                            {
                                bool found = false;
                                for (int n = 0; n < count; n++)
                                {
                                    int[] iKaime = this.m_SubItems[n].iKaime;
                                    if (iKaime[0] == first && iKaime[1] == second)
                                    {
                                        found = true;
                                    }
                                }
                                if (found)
                                {
                                    continue;
                                }
                                CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = first;
                                this.m_SubItems[count].iKaime[1] = second;
                                this.m_SubItems[count].iKaime[2] = 0;
                                count++;
                            }
                            else if (first > second)
                            {
                                bool found = false;
                                for (int n = 0; n < count; n++)
                                {
                                    int[] iKaime = this.m_SubItems[n].iKaime;
                                    if (iKaime[0] == second && iKaime[1] == first)
                                    {
                                        found = true;
                                    }
                                }
                                if (found)
                                {
                                    continue;
                                }
                                CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = second;
                                this.m_SubItems[count].iKaime[1] = first;
                                this.m_SubItems[count].iKaime[2] = 0;
                                count++;
                            }
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Ordered formation: row 1 gives first place and row 2 gives second, skipping equal
        /// numbers. Each (first, second) pair is visited once, so no duplicate search is needed.
        /// 324 = 18 × 18.
        /// </summary>
        private void MakeSubItemsFormationUT()
        {
            int count = 0;
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 324);
            for (int first = 1; first <= 18; first++)
            {
                if (this.m_Baken.GetKaime(1, first))
                {
                    for (int second = 1; second <= 18; second++)
                    {
                        if (this.m_Baken.GetKaime(2, second) && first != second)
                        {
                            CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                            this.m_SubItems[count] = subItem;
                            this.m_SubItems[count].iKaime[0] = first;
                            this.m_SubItems[count].iKaime[1] = second;
                            this.m_SubItems[count].iKaime[2] = 0;
                            count++;
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Unordered triple formation: one number from each of rows 1–3. Any three distinct numbers
        /// are reduced to ascending order (low, mid, high) and kept once. For example, rows {1,2},
        /// {2,3} and {3} give (1,2,3) from 1,2,3 and again from 2,… no, 2,3,3 fails the distinct
        /// test, so the only triple is (1,2,3). 5832 = 18³ slots, one for every visit.
        /// </summary>
        private void MakeSubItemsFormationU3F()
        {
            int low = 0;
            int mid = 0;
            int high = 0;
            int count = 0;
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 5832);
            for (int first = 1; first <= 18; first++)
            {
                if (this.m_Baken.GetKaime(1, first))
                {
                    for (int second = 1; second <= 18; second++)
                    {
                        if (this.m_Baken.GetKaime(2, second))
                        {
                            for (int third = 1; third <= 18; third++)
                            {
                                if (this.m_Baken.GetKaime(3, third))
                                {
                                    // Triples that are already ascending skip the duplicate
                                    // search. With the loops counting upward, this ordering is
                                    // reached before any other ordering of the same three numbers,
                                    // because its first and second numbers are the smallest
                                    // possible.
                                    if (first < second && second < third)
                                    {
                                        CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                                        this.m_SubItems[count] = subItem;
                                        this.m_SubItems[count].iKaime[0] = first;
                                        this.m_SubItems[count].iKaime[1] = second;
                                        this.m_SubItems[count].iKaime[2] = third;
                                        count++;
                                    }
                                    else if (first != second && first != third && second != third)
                                    {
                                        if (first < third && third < second)
                                        {
                                            low = first;
                                            mid = third;
                                            high = second;
                                        }
                                        else if (second < first && first < third)
                                        {
                                            low = second;
                                            mid = first;
                                            high = third;
                                        }
                                        else if (second < third && third < first)
                                        {
                                            low = second;
                                            mid = third;
                                            high = first;
                                        }
                                        else if (third < first && first < second)
                                        {
                                            low = third;
                                            mid = first;
                                            high = second;
                                        }
                                        else if (third < second && second < first)
                                        {
                                            low = third;
                                            mid = second;
                                            high = first;
                                        }
                                        bool found = false;
                                        for (int n = 0; n < count; n++)
                                        {
                                            int[] iKaime = this.m_SubItems[n].iKaime;
                                            if (iKaime[0] == low && iKaime[1] == mid && iKaime[2] == high)
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                        if (found)
                                        {
                                            continue;
                                        }
                                        CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                                        this.m_SubItems[count] = subItem;
                                        this.m_SubItems[count].iKaime[0] = low;
                                        this.m_SubItems[count].iKaime[1] = mid;
                                        this.m_SubItems[count].iKaime[2] = high;
                                        count++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Ordered triple formation: rows 1, 2 and 3 give first, second and third place, and all
        /// three must differ. Each visit is a different tuple, so no duplicate search is needed.
        /// 4896 slots.
        /// </summary>
        private void MakeSubItemsFormationU3T()
        {
            int count = 0;
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 4896);
            for (int first = 1; first <= 18; first++)
            {
                if (this.m_Baken.GetKaime(1, first))
                {
                    for (int second = 1; second <= 18; second++)
                    {
                        if (this.m_Baken.GetKaime(2, second))
                        {
                            for (int third = 1; third <= 18; third++)
                            {
                                if (this.m_Baken.GetKaime(3, third) && first != second && first != third && second != third)
                                {
                                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                                    this.m_SubItems[count] = subItem;
                                    this.m_SubItems[count].iKaime[0] = first;
                                    this.m_SubItems[count].iKaime[1] = second;
                                    this.m_SubItems[count].iKaime[2] = third;
                                    count++;
                                }
                            }
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Frame flow: the axis is the lowest frame selected in row 1 (0 if none). Each partner,
        /// taken from row 3 or from all 8 frames when SouNagashi is set, is paired with it and
        /// stored smaller first. Nothing excludes partner == axis, so it gives (axis, axis). For
        /// example, axis 3 with partners {1,3,6} gives (1,3), (3,3) and (3,6).
        /// </summary>
        private void MakeSubItemsNagashi1Waku()
        {
            int count = 0;
            int axis = 0;
            for (int num = 1; num <= 8; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis = num;
                    break;
                }
            }
            // At most one entry per frame 1–8, so 8 slots are enough.
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 8);
            for (int partner = 1; partner <= 8; partner++)
            {
                if (this.m_Baken.GetKaime(3, partner) || this.m_Baken.GetSouNagashi())
                {
                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                    this.m_SubItems[count] = subItem;
                    if (axis < partner)
                    {
                        this.m_SubItems[count].iKaime[0] = axis;
                        this.m_SubItems[count].iKaime[1] = partner;
                    }
                    else
                    {
                        this.m_SubItems[count].iKaime[0] = partner;
                        this.m_SubItems[count].iKaime[1] = axis;
                    }
                    this.m_SubItems[count].iKaime[2] = 0;
                    count++;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Number flow for unordered pairs: like the frame version over 1–18. With SouNagashi set,
        /// the axis is left out, so 17 pairs result. A row-3 selection equal to the axis is still
        /// paired through the first condition.
        /// </summary>
        private void MakeSubItemsNagashi1UmaWide()
        {
            int count = 0;
            int axis = 0;
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis = num;
                    break;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 18);
            for (int partner = 1; partner <= 18; partner++)
            {
                if (this.m_Baken.GetKaime(3, partner) || (this.m_Baken.GetSouNagashi() && axis != partner))
                {
                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                    this.m_SubItems[count] = subItem;
                    if (axis < partner)
                    {
                        this.m_SubItems[count].iKaime[0] = axis;
                        this.m_SubItems[count].iKaime[1] = partner;
                    }
                    else
                    {
                        this.m_SubItems[count].iKaime[0] = partner;
                        this.m_SubItems[count].iKaime[1] = axis;
                    }
                    this.m_SubItems[count].iKaime[2] = 0;
                    count++;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Ordered flow with the axis first: each partner gives (axis, partner). Multi also adds
        /// (partner, axis). 36 slots = 18 partners × 2. The duplicate search looks only for the
        /// first form, which cannot repeat because each partner is visited once.
        /// </summary>
        private void MakeSubItemsNagashi1UT()
        {
            int count = 0;
            int axis = 0;
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis = num;
                    break;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 36);
            for (int partner = 1; partner <= 18; partner++)
            {
                if (this.m_Baken.GetKaime(3, partner) || (this.m_Baken.GetSouNagashi() && axis != partner))
                {
                    bool found = false;
                    for (int n = 0; n < count; n++)
                    {
                        int[] iKaime = this.m_SubItems[n].iKaime;
                        if (iKaime[0] == axis && iKaime[1] == partner)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        continue;
                    }
                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                    this.m_SubItems[count] = subItem;
                    this.m_SubItems[count].iKaime[0] = axis;
                    this.m_SubItems[count].iKaime[1] = partner;
                    this.m_SubItems[count].iKaime[2] = 0;
                    count++;
                    if (this.m_Baken.GetMulti())
                    {
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = partner;
                        this.m_SubItems[count].iKaime[1] = axis;
                        this.m_SubItems[count].iKaime[2] = 0;
                        count++;
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Unordered triple flow with one axis: the axis plus every pair of distinct partners,
        /// sorted into (low, mid, high). Each partner pair is visited twice, as (s,t) and (t,s),
        /// and the second visit is removed by the duplicate search. For example, axis 5 with
        /// partners {2,8} gives only (2,5,8). 306 slots, more than the C(17,2) = 136 distinct
        /// results.
        /// </summary>
        private void MakeSubItemsNagashi1U3F()
        {
            int low = 0;
            int mid = 0;
            int high = 0;
            int count = 0;
            int axis = 0;
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis = num;
                    break;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 306);
            for (int second = 1; second <= 18; second++)
            {
                if (this.m_Baken.GetKaime(3, second) || (this.m_Baken.GetSouNagashi() && axis != second))
                {
                    for (int third = 1; third <= 18; third++)
                    {
                        if (this.m_Baken.GetKaime(3, third) || (this.m_Baken.GetSouNagashi() && axis != third))
                        {
                            // The six branches below need the axis to differ from both partners.
                            // If a row-3 partner equals the axis and SouNagashi is off, no branch
                            // matches and the previous low, mid and high are reused.
                            if (second != third)
                            {
                                if (axis < second && second < third)
                                {
                                    low = axis;
                                    mid = second;
                                    high = third;
                                }
                                else if (axis < third && third < second)
                                {
                                    low = axis;
                                    mid = third;
                                    high = second;
                                }
                                else if (second < axis && axis < third)
                                {
                                    low = second;
                                    mid = axis;
                                    high = third;
                                }
                                else if (second < third && third < axis)
                                {
                                    low = second;
                                    mid = third;
                                    high = axis;
                                }
                                else if (third < axis && axis < second)
                                {
                                    low = third;
                                    mid = axis;
                                    high = second;
                                }
                                else if (third < second && second < axis)
                                {
                                    low = third;
                                    mid = second;
                                    high = axis;
                                }
                                bool found = false;
                                for (int n = 0; n < count; n++)
                                {
                                    int[] iKaime = this.m_SubItems[n].iKaime;
                                    if (iKaime[0] == low && iKaime[1] == mid && iKaime[2] == high)
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (found)
                                {
                                    continue;
                                }
                                CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = low;
                                this.m_SubItems[count].iKaime[1] = mid;
                                this.m_SubItems[count].iKaime[2] = high;
                                count++;
                            }
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Ordered triple flow with the axis in first place: every ordered pair of distinct
        /// partners gives (axis, second, third). Both the row-3 test and the SouNagashi test here
        /// apply the axis and distinct-number checks to every partner.
        /// </summary>
        private void MakeSubItemsNagashi1U3T()
        {
            int count = 0;
            int axis = 0;
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis = num;
                    break;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 1944);
            for (int second = 1; second <= 18; second++)
            {
                if ((this.m_Baken.GetKaime(3, second) || this.m_Baken.GetSouNagashi()) && axis != second)
                {
                    for (int third = 1; third <= 18; third++)
                    {
                        if ((this.m_Baken.GetKaime(3, third) || this.m_Baken.GetSouNagashi()) && axis != third && second != third)
                        {
                            // With Multi on, the first visit of a partner pair (s,t) also adds
                            // (axis,t,s) among its permutations. When the loops later reach (t,s),
                            // this search finds (axis,t,s) and skips the whole group, so each set
                            // of three appears only once.
                            bool found = false;
                            for (int n = 0; n < count; n++)
                            {
                                int[] iKaime = this.m_SubItems[n].iKaime;
                                if (iKaime[0] == axis && iKaime[1] == second && iKaime[2] == third)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                            {
                                continue;
                            }
                            CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                            this.m_SubItems[count] = subItem;
                            this.m_SubItems[count].iKaime[0] = axis;
                            this.m_SubItems[count].iKaime[1] = second;
                            this.m_SubItems[count].iKaime[2] = third;
                            count++;
                            // Multi adds the other five orders of the same three numbers, so the
                            // axis can finish in any place. For example, axis 1 with partners 2
                            // and 3 gives all six orders of {1,2,3}. 1944 slots hold up to 272
                            // partner pairs × 6 with room to spare.
                            if (this.m_Baken.GetMulti())
                            {
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = axis;
                                this.m_SubItems[count].iKaime[1] = third;
                                this.m_SubItems[count].iKaime[2] = second;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = second;
                                this.m_SubItems[count].iKaime[1] = axis;
                                this.m_SubItems[count].iKaime[2] = third;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = second;
                                this.m_SubItems[count].iKaime[1] = third;
                                this.m_SubItems[count].iKaime[2] = axis;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = third;
                                this.m_SubItems[count].iKaime[1] = axis;
                                this.m_SubItems[count].iKaime[2] = second;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = third;
                                this.m_SubItems[count].iKaime[1] = second;
                                this.m_SubItems[count].iKaime[2] = axis;
                                count++;
                            }
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Ordered pair flow with the axis in second place: each partner gives (partner, axis), and
        /// Multi adds (axis, partner). The axis itself is never used as a partner.
        /// </summary>
        private void MakeSubItemsNagashi2UT()
        {
            int count = 0;
            int axis = 0;
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis = num;
                    break;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 36);
            for (int partner = 1; partner <= 18; partner++)
            {
                if ((this.m_Baken.GetKaime(3, partner) || this.m_Baken.GetSouNagashi()) && axis != partner)
                {
                    bool found = false;
                    for (int n = 0; n < count; n++)
                    {
                        int[] iKaime = this.m_SubItems[n].iKaime;
                        if (iKaime[0] == partner && iKaime[1] == axis)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        continue;
                    }
                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                    this.m_SubItems[count] = subItem;
                    this.m_SubItems[count].iKaime[0] = partner;
                    this.m_SubItems[count].iKaime[1] = axis;
                    this.m_SubItems[count].iKaime[2] = 0;
                    count++;
                    if (this.m_Baken.GetMulti())
                    {
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = axis;
                        this.m_SubItems[count].iKaime[1] = partner;
                        this.m_SubItems[count].iKaime[2] = 0;
                        count++;
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Ordered triple flow with the axis in second place: ordered pairs of distinct partners
        /// give (first, axis, third). With Multi, every order is added, and the duplicate search on
        /// (first, axis, third) removes the group repeated when the pair is reached in reverse.
        /// </summary>
        private void MakeSubItemsNagashi2U3T()
        {
            int count = 0;
            int axis = 0;
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis = num;
                    break;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 1944);
            for (int first = 1; first <= 18; first++)
            {
                if ((this.m_Baken.GetKaime(3, first) || this.m_Baken.GetSouNagashi()) && axis != first)
                {
                    for (int third = 1; third <= 18; third++)
                    {
                        if ((this.m_Baken.GetKaime(3, third) || this.m_Baken.GetSouNagashi()) && axis != third && first != third)
                        {
                            bool found = false;
                            for (int n = 0; n < count; n++)
                            {
                                int[] iKaime = this.m_SubItems[n].iKaime;
                                if (iKaime[0] == first && iKaime[1] == axis && iKaime[2] == third)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                            {
                                continue;
                            }
                            CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                            this.m_SubItems[count] = subItem;
                            this.m_SubItems[count].iKaime[0] = first;
                            this.m_SubItems[count].iKaime[1] = axis;
                            this.m_SubItems[count].iKaime[2] = third;
                            count++;
                            if (this.m_Baken.GetMulti())
                            {
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = first;
                                this.m_SubItems[count].iKaime[1] = third;
                                this.m_SubItems[count].iKaime[2] = axis;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = axis;
                                this.m_SubItems[count].iKaime[1] = first;
                                this.m_SubItems[count].iKaime[2] = third;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = axis;
                                this.m_SubItems[count].iKaime[1] = third;
                                this.m_SubItems[count].iKaime[2] = first;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = third;
                                this.m_SubItems[count].iKaime[1] = axis;
                                this.m_SubItems[count].iKaime[2] = first;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = third;
                                this.m_SubItems[count].iKaime[1] = first;
                                this.m_SubItems[count].iKaime[2] = axis;
                                count++;
                            }
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Ordered triple flow with the axis in third place: (first, second, axis) for ordered
        /// pairs of distinct partners. With Multi, all six orders are added, and the reversed pair
        /// visit is caught by the search for (first, second, axis).
        /// </summary>
        private void MakeSubItemsNagashi3U3T()
        {
            int count = 0;
            int axis = 0;
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis = num;
                    break;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 1944);
            for (int first = 1; first <= 18; first++)
            {
                if ((this.m_Baken.GetKaime(3, first) || this.m_Baken.GetSouNagashi()) && axis != first)
                {
                    for (int second = 1; second <= 18; second++)
                    {
                        if ((this.m_Baken.GetKaime(3, second) || this.m_Baken.GetSouNagashi()) && axis != second && first != second)
                        {
                            bool found = false;
                            for (int n = 0; n < count; n++)
                            {
                                int[] iKaime = this.m_SubItems[n].iKaime;
                                if (iKaime[0] == first && iKaime[1] == second && iKaime[2] == axis)
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                            {
                                continue;
                            }
                            CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                            this.m_SubItems[count] = subItem;
                            this.m_SubItems[count].iKaime[0] = first;
                            this.m_SubItems[count].iKaime[1] = second;
                            this.m_SubItems[count].iKaime[2] = axis;
                            count++;
                            if (this.m_Baken.GetMulti())
                            {
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = first;
                                this.m_SubItems[count].iKaime[1] = axis;
                                this.m_SubItems[count].iKaime[2] = second;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = axis;
                                this.m_SubItems[count].iKaime[1] = first;
                                this.m_SubItems[count].iKaime[2] = second;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = axis;
                                this.m_SubItems[count].iKaime[1] = second;
                                this.m_SubItems[count].iKaime[2] = first;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = second;
                                this.m_SubItems[count].iKaime[1] = axis;
                                this.m_SubItems[count].iKaime[2] = first;
                                count++;
                                subItem = new CKounyuItem.t_SubItem();
                                this.m_SubItems[count] = subItem;
                                this.m_SubItems[count].iKaime[0] = second;
                                this.m_SubItems[count].iKaime[1] = first;
                                this.m_SubItems[count].iKaime[2] = axis;
                                count++;
                            }
                        }
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Unordered triple flow with two axes: the lowest selections of row 1 and row 2 form a
        /// fixed pair, and each partner different from both is added as a sorted triple. Each
        /// partner is visited once, so no duplicate search is done, and 18 slots are enough. For
        /// example, axes 4 and 9 with partners {1,6} give (1,4,9) and (4,6,9).
        /// </summary>
        private void MakeSubItemsNagashi12U3F()
        {
            int low = 0;
            int mid = 0;
            int high = 0;
            int count = 0;
            int axis1 = 0;
            int axis2 = 0;
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis1 = num;
                    break;
                }
            }
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(2, num))
                {
                    axis2 = num;
                    break;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 18);
            for (int partner = 1; partner <= 18; partner++)
            {
                if (this.m_Baken.GetKaime(3, partner) || this.m_Baken.GetSouNagashi())
                {
                    // If the two axes are equal, none of the six ordering branches match, and the
                    // entry takes whatever low, mid and high were before: zeros on the first pass.
                    if (axis1 != partner && axis2 != partner)
                    {
                        if (axis1 < axis2 && axis2 < partner)
                        {
                            low = axis1;
                            mid = axis2;
                            high = partner;
                        }
                        else if (axis1 < partner && partner < axis2)
                        {
                            low = axis1;
                            mid = partner;
                            high = axis2;
                        }
                        else if (axis2 < axis1 && axis1 < partner)
                        {
                            low = axis2;
                            mid = axis1;
                            high = partner;
                        }
                        else if (axis2 < partner && partner < axis1)
                        {
                            low = axis2;
                            mid = partner;
                            high = axis1;
                        }
                        else if (partner < axis1 && axis1 < axis2)
                        {
                            low = partner;
                            mid = axis1;
                            high = axis2;
                        }
                        else if (partner < axis2 && axis2 < axis1)
                        {
                            low = partner;
                            mid = axis2;
                            high = axis1;
                        }
                        CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = low;
                        this.m_SubItems[count].iKaime[1] = mid;
                        this.m_SubItems[count].iKaime[2] = high;
                        count++;
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Ordered triple flow with axes in places 1 and 2: each partner gives (axis1, axis2,
        /// partner). Multi adds the other five orders of the three numbers. 108 = 18 partners × 6
        /// orders.
        /// </summary>
        private void MakeSubItemsNagashi12U3T()
        {
            int count = 0;
            int axis1 = 0;
            int axis2 = 0;
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis1 = num;
                    break;
                }
            }
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(2, num))
                {
                    axis2 = num;
                    break;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 108);
            for (int partner = 1; partner <= 18; partner++)
            {
                if ((this.m_Baken.GetKaime(3, partner) || this.m_Baken.GetSouNagashi()) && axis1 != partner && axis2 != partner)
                {
                    bool found = false;
                    for (int n = 0; n < count; n++)
                    {
                        int[] iKaime = this.m_SubItems[n].iKaime;
                        if (iKaime[0] == axis1 && iKaime[1] == axis2 && iKaime[2] == partner)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        continue;
                    }
                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                    this.m_SubItems[count] = subItem;
                    this.m_SubItems[count].iKaime[0] = axis1;
                    this.m_SubItems[count].iKaime[1] = axis2;
                    this.m_SubItems[count].iKaime[2] = partner;
                    count++;
                    if (this.m_Baken.GetMulti())
                    {
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = axis1;
                        this.m_SubItems[count].iKaime[1] = partner;
                        this.m_SubItems[count].iKaime[2] = axis2;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = axis2;
                        this.m_SubItems[count].iKaime[1] = axis1;
                        this.m_SubItems[count].iKaime[2] = partner;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = axis2;
                        this.m_SubItems[count].iKaime[1] = partner;
                        this.m_SubItems[count].iKaime[2] = axis1;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = partner;
                        this.m_SubItems[count].iKaime[1] = axis1;
                        this.m_SubItems[count].iKaime[2] = axis2;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = partner;
                        this.m_SubItems[count].iKaime[1] = axis2;
                        this.m_SubItems[count].iKaime[2] = axis1;
                        count++;
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Same as the version with axes in places 1 and 2, but the base entry is (axis1, partner,
        /// axis2), so the partner takes second place unless Multi adds the other orders.
        /// </summary>
        private void MakeSubItemsNagashi13U3T()
        {
            int count = 0;
            int axis1 = 0;
            int axis2 = 0;
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis1 = num;
                    break;
                }
            }
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(2, num))
                {
                    axis2 = num;
                    break;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 108);
            for (int partner = 1; partner <= 18; partner++)
            {
                if ((this.m_Baken.GetKaime(3, partner) || this.m_Baken.GetSouNagashi()) && axis1 != partner && axis2 != partner)
                {
                    bool found = false;
                    for (int n = 0; n < count; n++)
                    {
                        int[] iKaime = this.m_SubItems[n].iKaime;
                        if (iKaime[0] == axis1 && iKaime[1] == partner && iKaime[2] == axis2)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        continue;
                    }
                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                    this.m_SubItems[count] = subItem;
                    this.m_SubItems[count].iKaime[0] = axis1;
                    this.m_SubItems[count].iKaime[1] = partner;
                    this.m_SubItems[count].iKaime[2] = axis2;
                    count++;
                    if (this.m_Baken.GetMulti())
                    {
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = axis1;
                        this.m_SubItems[count].iKaime[1] = axis2;
                        this.m_SubItems[count].iKaime[2] = partner;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = axis2;
                        this.m_SubItems[count].iKaime[1] = axis1;
                        this.m_SubItems[count].iKaime[2] = partner;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = axis2;
                        this.m_SubItems[count].iKaime[1] = partner;
                        this.m_SubItems[count].iKaime[2] = axis1;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = partner;
                        this.m_SubItems[count].iKaime[1] = axis1;
                        this.m_SubItems[count].iKaime[2] = axis2;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = partner;
                        this.m_SubItems[count].iKaime[1] = axis2;
                        this.m_SubItems[count].iKaime[2] = axis1;
                        count++;
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        
        /// <summary>
        /// Base entry is (partner, axis1, axis2), so the axes fill places 2 and 3. Multi adds all
        /// the other orders.
        /// </summary>
        private void MakeSubItemsNagashi23U3T()
        {
            int count = 0;
            int axis1 = 0;
            int axis2 = 0;
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(1, num))
                {
                    axis1 = num;
                    break;
                }
            }
            for (int num = 1; num <= 18; num++)
            {
                if (this.m_Baken.GetKaime(2, num))
                {
                    axis2 = num;
                    break;
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 108);
            for (int partner = 1; partner <= 18; partner++)
            {
                if ((this.m_Baken.GetKaime(3, partner) || this.m_Baken.GetSouNagashi()) && axis1 != partner && axis2 != partner)
                {
                    bool found = false;
                    for (int n = 0; n < count; n++)
                    {
                        int[] iKaime = this.m_SubItems[n].iKaime;
                        if (iKaime[0] == partner && iKaime[1] == axis1 && iKaime[2] == axis2)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found)
                    {
                        continue;
                    }
                    CKounyuItem.t_SubItem subItem = new CKounyuItem.t_SubItem();
                    this.m_SubItems[count] = subItem;
                    this.m_SubItems[count].iKaime[0] = partner;
                    this.m_SubItems[count].iKaime[1] = axis1;
                    this.m_SubItems[count].iKaime[2] = axis2;
                    count++;
                    if (this.m_Baken.GetMulti())
                    {
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = partner;
                        this.m_SubItems[count].iKaime[1] = axis2;
                        this.m_SubItems[count].iKaime[2] = axis1;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = axis1;
                        this.m_SubItems[count].iKaime[1] = axis2;
                        this.m_SubItems[count].iKaime[2] = partner;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = axis1;
                        this.m_SubItems[count].iKaime[1] = partner;
                        this.m_SubItems[count].iKaime[2] = axis2;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = axis2;
                        this.m_SubItems[count].iKaime[1] = axis1;
                        this.m_SubItems[count].iKaime[2] = partner;
                        count++;
                        subItem = new CKounyuItem.t_SubItem();
                        this.m_SubItems[count] = subItem;
                        this.m_SubItems[count].iKaime[0] = axis2;
                        this.m_SubItems[count].iKaime[1] = partner;
                        this.m_SubItems[count].iKaime[2] = axis1;
                        count++;
                    }
                }
            }
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, count);
            Array.Sort(this.m_SubItems);
        }
        /// <summary>
        /// Creates the CBaken that every forwarder uses and starts with an empty combination list,
        /// so GetnumBet returns 0 until MakeSubItems or SetnumBet runs.
        /// </summary>
        public CKounyuItem()
        {
            this.m_Baken = new CBaken();
            Array.Resize<CKounyuItem.t_SubItem>(ref this.m_SubItems, 0);
        }
    }
}
