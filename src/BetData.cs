/*
 * Plain data holders passed through the betting flow: entered bets, display rows with their
 * expanded rows, bet totals, per-bet responses and result displays, reply bodies for the two bet
 * kinds, and a race key builder. Each Normal type has a Win5 twin in which place, race and
 * bet-type fields give way to five per-race strings. Nothing here validates or converts values,
 * and most numbers are kept as text, so parsing and formatting are left to the callers. CRaceKey
 * is the only type with logic: it splits a date string into parts and joins the parts into key
 * strings.
 */
using System;
using System.Collections.Generic;

namespace BriviLin
{
    /// <summary>
    /// One entered bet for a single race. All string members start null and are stored exactly as
    /// given, so format checks belong to whoever fills them.
    /// </summary>
    public class InputBetDataNormal
    {
        /// <summary>
        /// An int here but a string in DisplayBetDataNormal, so moving a bet number between input
        /// and display needs an explicit conversion.
        /// </summary>
        private int _betNumber;
        private string _date;
        private string _placeCode;
        private string _raceNumber;
        private string _betType;
        private string _betMethod;
        /// <summary>
        /// Held as text rather than bool, so callers must agree on the values that mark it set.
        /// </summary>
        private string _multiFlag;
        private string _horseNumber;
        /// <summary>
        /// Text, not a number, so totalling amounts requires parsing each one first.
        /// </summary>
        private string _amount;
        /// <summary>
        /// Defaults to 0 until assigned; nothing here derives it from horseNumber.
        /// </summary>
        private int _combinationNumber;

        public int betNumber
        {
            get { return _betNumber; }
            set { _betNumber = value; }
        }
        public string date
        {
            get { return _date; }
            set { _date = value; }
        }
        public string placeCode
        {
            get { return _placeCode; }
            set { _placeCode = value; }
        }
        public string raceNumber
        {
            get { return _raceNumber; }
            set { _raceNumber = value; }
        }
        public string betType
        {
            get { return _betType; }
            set { _betType = value; }
        }
        public string betMethod
        {
            get { return _betMethod; }
            set { _betMethod = value; }
        }
        public string multiFlag
        {
            get { return _multiFlag; }
            set { _multiFlag = value; }
        }
        public string horseNumber
        {
            get { return _horseNumber; }
            set { _horseNumber = value; }
        }
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        public int combinationNumber
        {
            get { return _combinationNumber; }
            set { _combinationNumber = value; }
        }
    }
    /// <summary>
    /// The one summary line owned by each DisplayBetDataNormal, holding the bet content and amount
    /// as ready-made strings.
    /// </summary>
    public class InitialDisplayInformationNormal
    {
        private string _betContent;
        private string _amount;

        public string betContent
        {
            get { return _betContent; }
            set { _betContent = value; }
        }
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
    }
    /// <summary>
    /// Same two members as the summary line; instances go into DisplayBetDataNormal's list, one per
    /// expanded line.
    /// </summary>
    public class UnfoldDisplayInformationNormal
    {
        private string _betContent;
        private string _amount;

        public string betContent
        {
            get { return _betContent; }
            set { _betContent = value; }
        }
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
    }
    /// <summary>
    /// A display row for one normal bet. It carries placeName rather than placeCode, and betNumber
    /// as a string, so converting from InputBetDataNormal happens before the row is built.
    /// </summary>
    public class DisplayBetDataNormal
    {
        /// <summary>
        /// Defaults to false; only stored here, and nothing in this class reads it to choose
        /// between the summary line and the expanded lines.
        /// </summary>
        private bool _unfoldFlag;
        private string _betNumber;
        private string _date;
        private string _placeName;
        private string _raceNumber;

        public bool unfoldFlag
        {
            get { return _unfoldFlag; }
            set { _unfoldFlag = value; }
        }
        public string betNumber
        {
            get { return _betNumber; }
            set { _betNumber = value; }
        }
        public string date
        {
            get { return _date; }
            set { _date = value; }
        }
        public string placeName
        {
            get { return _placeName; }
            set { _placeName = value; }
        }
        public string raceNumber
        {
            get { return _raceNumber; }
            set { _raceNumber = value; }
        }

        /// <summary>
        /// Created together with the row, so it is not null unless a caller replaces it.
        /// </summary>
        public InitialDisplayInformationNormal initialDisplayInformationNormal = new InitialDisplayInformationNormal();
        /// <summary>
        /// Starts empty; a row with no expanded lines simply has a zero-length list.
        /// </summary>
        public List<UnfoldDisplayInformationNormal> unfoldDisplayInformationNormal = new List<UnfoldDisplayInformationNormal>();
    }

    /// <summary>
    /// Pairs the entered bets with their display rows and a total. Nothing links the two lists, so
    /// keeping their order and count in step is up to the caller.
    /// </summary>
    public class BetDataNormal
    {
        /// <summary>
        /// Held as text; it is not recalculated when either list changes.
        /// </summary>
        private string _totalAmount;

        public string totalAmount
        {
            get { return _totalAmount; }
            set { _totalAmount = value; }
        }

        public List<InputBetDataNormal> inputBetDataNormal = new List<InputBetDataNormal>();
        public List<DisplayBetDataNormal> displayBetDataNormal = new List<DisplayBetDataNormal>();
    }
    /// <summary>
    /// Win5 counterpart of InputBetDataNormal, keeping only date, horse numbers, amount and the two
    /// counters; it has no place, race, type or method fields.
    /// </summary>
    public class InputBetDataWin5
    {
        private int _betNumber;
        private string _date;
        private string _horseNumber;
        private string _amount;
        private int _combinationNumber;

        public int betNumber
        {
            get { return _betNumber; }
            set { _betNumber = value; }
        }
        public string date
        {
            get { return _date; }
            set { _date = value; }
        }
        public string horseNumber
        {
            get { return _horseNumber; }
            set { _horseNumber = value; }
        }
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        public int combinationNumber
        {
            get { return _combinationNumber; }
            set { _combinationNumber = value; }
        }
    }
    /// <summary>
    /// Summary line for a Win5 bet, with one string per race from first to fifth plus the amount.
    /// </summary>
    public class InitialDisplayInformationWin5
    {

        private string _firstRace;
        private string _secondRace;
        private string _thirdRace;
        private string _fourthRace;
        private string _fifthRace;
        private string _amount;

        public string firstRace
        {
            get { return _firstRace; }
            set { _firstRace = value; }
        }
        public string secondRace
        {
            get { return _secondRace; }
            set { _secondRace = value; }
        }
        public string thirdRace
        {
            get { return _thirdRace; }
            set { _thirdRace = value; }
        }
        public string fourthRace
        {
            get { return _fourthRace; }
            set { _fourthRace = value; }
        }
        public string fifthRace
        {
            get { return _fifthRace; }
            set { _fifthRace = value; }
        }
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
    }
    /// <summary>
    /// Same shape as InitialDisplayInformationWin5; one instance per expanded line in
    /// DisplayBetDataWin5's list.
    /// </summary>
    public class UnfoldDisplayInformationWin5
    {
        private string _firstRace;
        private string _secondRace;
        private string _thirdRace;
        private string _fourthRace;
        private string _fifthRace;
        private string _amount;

        public string firstRace
        {
            get { return _firstRace; }
            set { _firstRace = value; }
        }
        public string secondRace
        {
            get { return _secondRace; }
            set { _secondRace = value; }
        }
        public string thirdRace
        {
            get { return _thirdRace; }
            set { _thirdRace = value; }
        }
        public string fourthRace
        {
            get { return _fourthRace; }
            set { _fourthRace = value; }
        }
        public string fifthRace
        {
            get { return _fifthRace; }
            set { _fifthRace = value; }
        }
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
    }
    /// <summary>
    /// Display row for a Win5 bet. combinationNumber is a string here but an int in
    /// InputBetDataWin5.
    /// </summary>
    public class DisplayBetDataWin5
    {
        private bool _unfoldFlag;
        private string _betNumber;
        private string _date;
        private string _combinationNumber;

        public bool unfoldFlag
        {
            get { return _unfoldFlag; }
            set { _unfoldFlag = value; }
        }
        public string betNumber
        {
            get { return _betNumber; }
            set { _betNumber = value; }
        }
        public string date
        {
            get { return _date; }
            set { _date = value; }
        }

        public string combinationNumber
        {
            get { return _combinationNumber; }
            set { _combinationNumber = value; }
        }

        /// <summary>
        /// Created eagerly, like the Normal row's summary line, so it starts non-null.
        /// </summary>
        public InitialDisplayInformationWin5 initialDisplayInformationWin5 = new InitialDisplayInformationWin5();
        public List<UnfoldDisplayInformationWin5> unfoldDisplayInformationWin5 = new List<UnfoldDisplayInformationWin5>();
    }

    /// <summary>
    /// Win5 counterpart of BetDataNormal, with the same unlinked input and display lists and a text
    /// total.
    /// </summary>
    public class BetDataWin5
    {
        private string _totalAmount;

        public string totalAmount
        {
            get { return _totalAmount; }
            set { _totalAmount = value; }
        }

        public List<InputBetDataWin5> inputBetDataWin5 = new List<InputBetDataWin5>();
        public List<DisplayBetDataWin5> displayBetDataWin5 = new List<DisplayBetDataWin5>();
    }

    /// <summary>
    /// Outcome of one submitted bet. betResultFlag is false and acceptCombinationNumber is 0 until
    /// set, so an untouched instance reads as not accepted.
    /// </summary>
    public class BetResponseInformation
    {
        private bool _betResultFlag;
        private string _balanceInformation;
        private string _acceptNumber;
        private string _acceptTime;
        private int _acceptCombinationNumber;
        private string _errorMessage;

        public bool betResultFlag
        {
            get { return _betResultFlag; }
            set { _betResultFlag = value; }
        }
        public string balanceInformation
        {
            get { return _balanceInformation; }
            set { _balanceInformation = value; }
        }
        public string acceptNumber
        {
            get { return _acceptNumber; }
            set { _acceptNumber = value; }
        }
        public string acceptTime
        {
            get { return _acceptTime; }
            set { _acceptTime = value; }
        }
        public int acceptCombinationNumber
        {
            get { return _acceptCombinationNumber; }
            set { _acceptCombinationNumber = value; }
        }
        public string errorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
    }

    /// <summary>
    /// Display-ready strings for the overall result, plus one BetResponseInformation per bet in a
    /// list that starts empty.
    /// </summary>
    public class BetResultInformation
    {
        private string _displayBalanceInformation;
        private string _displayAcceptNumber;
        private string _displayAcceptTime;
        private string _displayAcceptCombinationNumber;

        public string displayBalanceInformation
        {
            get { return _displayBalanceInformation; }
            set { _displayBalanceInformation = value; }
        }
        public string displayAcceptNumber
        {
            get { return _displayAcceptNumber; }
            set { _displayAcceptNumber = value; }
        }
        public string displayAcceptTime
        {
            get { return _displayAcceptTime; }
            set { _displayAcceptTime = value; }
        }
        public string displayAcceptCombinationNumber
        {
            get { return _displayAcceptCombinationNumber; }
            set { _displayAcceptCombinationNumber = value; }
        }

        public List<BetResponseInformation> betResponseInformation = new List<BetResponseInformation>();
    }

    /// <summary>
    /// Reply body for a normal bet: nine string members plus three string lists. erc, u, mzj and
    /// erm share their names with the AuthenticationResponse members that IpatBase reads.
    /// </summary>
    public class BetResponseNormal
    {
        private string _erc;
        private string _u;
        private string _mzj;
        private string _uk;
        private string _rti;
        private string _sbn;
        private string _tot;
        private string _scc;
        private string _erm;

        public string erc
        {
            get { return _erc; }
            set { _erc = value; }
        }
        public string u
        {
            get { return _u; }
            set { _u = value; }
        }
        public string mzj
        {
            get { return _mzj; }
            set { _mzj = value; }
        }
        public string uk
        {
            get { return _uk; }
            set { _uk = value; }
        }
        public string rti
        {
            get { return _rti; }
            set { _rti = value; }
        }
        public string sbn
        {
            get { return _sbn; }
            set { _sbn = value; }
        }
        public string tot
        {
            get { return _tot; }
            set { _tot = value; }
        }
        public string scc
        {
            get { return _scc; }
            set { _scc = value; }
        }
        public string erm
        {
            get { return _erm; }
            set { _erm = value; }
        }

        /// <summary>
        /// The lists start empty rather than null, so a new instance can be enumerated straight
        /// away.
        /// </summary>
        public List<String> nb = new List<String>();
        public List<String> ss = new List<String>();
        public List<String> ch = new List<String>();

    }
    /// <summary>
    /// Win5 reply body with the same nine scalar members as BetResponseNormal, but two lists, gnb
    /// and gss, in place of nb, ss and ch.
    /// </summary>
    public class BetResponseWin5
    {
        private string _erc;
        private string _u;
        private string _mzj;
        private string _uk;
        private string _rti;
        private string _sbn;
        private string _tot;
        private string _scc;
        private string _erm;

        public string erc
        {
            get { return _erc; }
            set { _erc = value; }
        }
        public string u
        {
            get { return _u; }
            set { _u = value; }
        }
        public string mzj
        {
            get { return _mzj; }
            set { _mzj = value; }
        }
        public string uk
        {
            get { return _uk; }
            set { _uk = value; }
        }
        public string rti
        {
            get { return _rti; }
            set { _rti = value; }
        }
        public string sbn
        {
            get { return _sbn; }
            set { _sbn = value; }
        }
        public string tot
        {
            get { return _tot; }
            set { _tot = value; }
        }
        public string scc
        {
            get { return _scc; }
            set { _scc = value; }
        }
        public string erm
        {
            get { return _erm; }
            set { _erm = value; }
        }

        public List<String> gnb = new List<String>();
        public List<String> gss = new List<String>();
    }


    /// <summary>
    /// Race key held as separate string parts. Every part is null until set, and C# concatenation
    /// turns a null part into an empty string, so the keys below come out short rather than
    /// throwing.
    /// </summary>
    public class CRaceKey
    {
        private string YYYY;
        private string MM;
        private string DD;
        private string JJ;
        private string KK;
        private string NN;
        private string RR;


        //=======================================================================
        //  機能  ：      レースキーを文字列にします
        //  機能説明：      レースキーを文字列にします
        //  入力　：      なし
        //  出力　： レースキー文字列
        //=======================================================================
        public String GetKeyString()
        {
            // Joins JJ, YYYY, KK, NN and RR, leaving out MM and DD; with JJ "01", YYYY "1234", KK
            // "02", NN "03" and RR "04" it returns "011234020304".
            return (JJ + YYYY + KK + NN + RR);

        }

        /// <summary>
        /// The inverse of GetKeyString: a twelve-character key is split into JJ, YYYY, KK, NN and
        /// RR; MM and DD keep their values.
        /// </summary>
        public void SetKeyString(String RHS)
        {
            JJ = RHS.Substring(0, 2);
            YYYY = RHS.Substring(2, 4);
            KK = RHS.Substring(6, 2);
            NN = RHS.Substring(8, 2);
            RR = RHS.Substring(10, 2);
        }

        public String GetKeyString2()
        {
            // Same parts as GetKeyString, but the year comes first and is followed by MM and DD;
            // with MM "56", DD "78" and the values above it returns "1234567801020304".
            return (YYYY + MM + DD + JJ + KK + NN + RR);
        }




        /// <summary>
        /// Direct accessor pairs with no checks. MM and DD have none and can be set only through
        /// SetYMD.
        /// </summary>
        public string GetJyoCD() { return JJ; }
        public void SetJyoCD(string RHS) { JJ = RHS; }
        public string GetYear() { return YYYY; }
        public void SetYear(string RHS) { YYYY = RHS; }
        public string GetKaiji() { return KK; }
        public void SetKaiji(string RHS) { KK = RHS; }
        public string GetNichiji() { return NN; }
        public void SetNichiji(string RHS) { NN = RHS; }
        public string GetR() { return RR; }
        public void SetR(string RHS) { RR = RHS; }

        /// <summary>
        /// Returns year, month and day joined back together, the inverse of SetYMD for an
        /// eight-character input.
        /// </summary>
        public String GetYMD()
        {
            return YYYY + MM + DD;
        }
        /// <summary>
        /// Needs at least eight characters; any beyond the eighth are ignored. The fields are
        /// assigned one at a time, so "123456" sets YYYY to "1234" and MM to "56", then throws
        /// ArgumentOutOfRangeException at DD, which keeps its old value. A null argument throws
        /// before any field changes.
        /// </summary>
        public void SetYMD(String RHS)
        {
            YYYY = RHS.Substring(0, 4);
            MM = RHS.Substring(4, 2);
            DD = RHS.Substring(6, 2);
        }


    }
}
