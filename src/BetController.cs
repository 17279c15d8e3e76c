/*
 * Runs a bet from a bet data file through to a logged result, in a normal variant and a WIN5
 * variant that follow the same path. betNormal and betWin5 first call the base class's initial
 * screen and authentication. They then parse and check every file line into the betData lists,
 * show a check screen, send the bets in batches, write the logs and show the finish screen. The
 * parsed lists, betResultInformation, betErrorCode and the inherited errorInformation are shared
 * state that each step reads from the step before, so the steps must run in this order. A nonzero
 * code stops the flow and is returned, except the partial-acceptance code, which still logs and
 * shows the finish screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace BriviLin
{
    public partial class BetController : IpatBase
    {
        /// <summary>
        /// Filled by displayBetCheckScreenNormal, then read again to build the bet strings, to
        /// write the log lines and to show the finish screen.
        /// </summary>
        private BetDataNormal betDataNormal;
        private BetDataWin5 betDataWin5;
        /// <summary>
        /// Gets one entry per sent batch from addBetResponseInformation; finishBetRequests and the
        /// finish screens read these entries, and finishBetRequests stores the display values here.
        /// </summary>
        private BetResultInformation betResultInformation;
        private BettingScreen bettingScreen;

        public BetController(SubscriberInformation subscriberInformation) : base(subscriberInformation)
        {
            this.betDataNormal = new BetDataNormal();
            this.betDataWin5 = new BetDataWin5();
            this.betResultInformation = new BetResultInformation();
            this.bettingScreen = new BettingScreen();
        }

        /// <summary>
        /// Returns 0 when the flow reaches the finish screen, including partial acceptance;
        /// otherwise returns the first nonzero code from initialisation, authentication, the check
        /// screen or sending.
        /// </summary>
        public int betNormal()
        {
            //初期処理
            int resultCode = this.getInitialScreen();
            if (resultCode != 0)
            {
                return resultCode;
            }
            //認証要求
            resultCode = this.sendAuthenticationRequest(false);
            if (resultCode != 0)
            {
                return resultCode;
            }
            //☆3-3
            resultCode = this.displayBetCheckScreenNormal();
            if (resultCode != 0)
            {
                return resultCode;
            }
            //☆3-4
            this.bettingScreen.initialDisplay();
            //☆3-5
            resultCode = this.sendBetRequestNormal();
            // The betting screen shown while sending is closed here whatever the send result,
            // before the result is checked.
            if (this.bettingScreen.Visible == true)
            {
                this.bettingScreen.Close();
            }
            // Only full success or partial acceptance goes on to logging; a cancelled check screen
            // or a send with no accepted batch has already returned above or returns here.
            if (resultCode != 0 && resultCode != Const.BETTING_INCLUDING_UNSUCCESSFUL)
            {
                return resultCode;
            }

            // The day stamp names the daily log files, the spaced stamp starts each log line, and
            // the stamp that is exact to the second names a fallback file.
            string nowDate;
            DateTime dt = DateTime.Now;
            nowDate = dt.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            string nowDay = dt.ToString("yyyyMMdd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            string nowDateTime = dt.ToString("yyyyMMddHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            // Log

            DirectoryInfo di1 = new System.IO.DirectoryInfo(Directory.GetCurrentDirectory());
            // Log files go into tohyo_log under the current directory, and CreateSubdirectory
            // leaves a folder that already exists as it is.
            di1.CreateSubdirectory("tohyo_log");
            FileStream fs1 = null;
            try
            {
                // Each day appends to one file; if that file cannot be opened, a file named
                // touhyo_yyyyMMddHHmmss.log for the current second is opened instead.
                fs1 = new System.IO.FileStream("tohyo_log\\touhyo_" + nowDate + ".log", System.IO.FileMode.Append);
            }
            catch (System.Exception e)
            {
                fs1 = new System.IO.FileStream("tohyo_log\\touhyo_" + nowDateTime + ".log", System.IO.FileMode.Append);
            }
            FileStream fs2 = null;
            try
            {
                // The touhyoc_ file gets the same lines as touhyo_, each passed through
                // AESUtils.Encrypt before it is written.
                fs2 = new System.IO.FileStream("tohyo_log\\touhyoc_" + nowDate + ".log", System.IO.FileMode.Append);
            }
            catch (System.Exception e)
            {
                fs2 = new System.IO.FileStream("tohyo_log\\touhyoc_" + nowDateTime + ".log", System.IO.FileMode.Append);
            }
            // Both logs are written in Shift_JIS, the encoding readBetDataFile also uses for the
            // input file.
            Encoding enc = Encoding.GetEncoding("SHIFT_JIS");
            StreamWriter sw1 = null;
            try
            {
                // Each session starts with the version constant. A failure while writing is caught
                // and ignored here and in every log step below, so writing the log cannot change
                // the code returned.
                sw1 = new StreamWriter(fs1, enc);
                sw1.WriteLine(Const.VERSION);
            }
            catch (System.Exception e)
            {
            }
            StreamWriter sw2 = null;
            try
            {
                sw2 = new StreamWriter(fs2, enc);
                sw2.WriteLine(AESUtils.Encrypt(Const.VERSION));
            }
            catch (System.Exception e)
            {
            }

            // Every entry the check screen prepared is logged, whether or not its batch was
            // accepted. Unfolded entries give one line per combination; other entries give one
            // line.
            for (int i = 0; i < this.betDataNormal.displayBetDataNormal.Count; i++)
            {
                DisplayBetDataNormal displayBetDataNormal = this.betDataNormal.displayBetDataNormal[i];
                if (displayBetDataNormal.unfoldFlag == true)
                {
                    for (int j = 0; j < displayBetDataNormal.unfoldDisplayInformationNormal.Count; j++)
                    {
                        // Fields are the stamp, the label, the bet number, the date, the place,
                        // the race, the bet content and the amount, joined by commas.
                        string logString = nowDay;
                        logString += ",通常投票";
                        logString += "," + displayBetDataNormal.betNumber;
                        logString += "," + displayBetDataNormal.date;
                        logString += "," + displayBetDataNormal.placeName;
                        logString += "," + displayBetDataNormal.raceNumber;
                        logString += "," + displayBetDataNormal.unfoldDisplayInformationNormal[j].betContent;
                        // Thousands separators are removed so the amount stays a single
                        // comma-separated field: "1,200" becomes "1200".
                        string amt = displayBetDataNormal.unfoldDisplayInformationNormal[j].amount.Replace(",", "");
                        logString += "," + amt;

                        // Log出力

                        try
                        {
                            sw1.WriteLine(logString);
                        }
                        catch (System.Exception e)
                        {
                        }
                        try
                        {
                            sw2.WriteLine(AESUtils.Encrypt(logString));
                        }
                        catch (System.Exception e)
                        {
                        }
                    }
                }
                // An entry that was not unfolded holds exactly one combination, so it is logged
                // from its initial display information.
                if (displayBetDataNormal.unfoldFlag == false)
                {
                    string logString = nowDay;
                    logString += ",通常投票";
                    logString += "," + displayBetDataNormal.betNumber;
                    logString += "," + displayBetDataNormal.date;
                    logString += "," + displayBetDataNormal.placeName;
                    logString += "," + displayBetDataNormal.raceNumber;
                    logString += "," + displayBetDataNormal.initialDisplayInformationNormal.betContent;
                    string amt = displayBetDataNormal.initialDisplayInformationNormal.amount.Replace(",", "");
                    logString += "," + amt;

                    // Log出力

                    try
                    {
                        sw1.WriteLine(logString);
                    }
                    catch (System.Exception e)
                    {
                    }
                    try
                    {
                        sw2.WriteLine(AESUtils.Encrypt(logString));
                    }
                    catch (System.Exception e)
                    {
                    }
                }
            }
            // Closing each writer flushes it and closes its file stream.
            try
            {
                sw1.Close();
            }
            catch(System.Exception e)
            {
            }
            try
            {
                sw2.Close();
            }
            catch (System.Exception e)
            {
            }

            // The partial-acceptance warning comes only after logging, and the finish screen that
            // follows lists the batches that failed.
            if (resultCode == Const.BETTING_INCLUDING_UNSUCCESSFUL)
            {
                MessageBox.Show(Const.BETTING_INCLUDING_UNSUCCESSFUL_WRN_MSG, "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.None);
            }

            //☆3-6
            this.displayBetFinishScreenNormal();
            // Partial acceptance also returns 0 here, once the finish screen has been hidden.
            return 0;
        }


        /// <summary>
        /// Same sequence, result handling and log files as betNormal, using the WIN5 data; each log
        /// line carries the five race selections in place of the place, race and bet content.
        /// </summary>
        public int betWin5()
        {
            //初期処理
            int resultCode = this.getInitialScreen();
            if (resultCode != 0)
            {
                return resultCode;
            }
            //認証要求
            resultCode = this.sendAuthenticationRequest(false);
            if (resultCode != 0)
            {
                return resultCode;
            }
            //☆3-3
            resultCode = this.displayBetCheckScreenWin5();
            if (resultCode != 0)
            {
                return resultCode;
            }
            //☆3-4
            this.bettingScreen.initialDisplay();
            //☆3-5
            resultCode = this.sendBetRequestWin5();
            if (this.bettingScreen.Visible == true)
            {
                this.bettingScreen.Close();
            }
            if (resultCode != 0 && resultCode != Const.BETTING_INCLUDING_UNSUCCESSFUL)
            {
                return resultCode;
            }


            string nowDate;
            DateTime dt = DateTime.Now;
            nowDate = dt.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            string nowDay = dt.ToString("yyyyMMdd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            string nowDateTime = dt.ToString("yyyyMMddHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            // Log

            DirectoryInfo di1 = new System.IO.DirectoryInfo(Directory.GetCurrentDirectory());
            di1.CreateSubdirectory("tohyo_log");
            FileStream fs1 = null;
            try
            {
                fs1 = new System.IO.FileStream("tohyo_log\\touhyo_" + nowDate + ".log", System.IO.FileMode.Append);
            }
            catch (System.Exception e)
            {
                fs1 = new System.IO.FileStream("tohyo_log\\touhyo_" + nowDateTime + ".log", System.IO.FileMode.Append);
            }
            FileStream fs2 = null;
            try
            {
                fs2 = new System.IO.FileStream("tohyo_log\\touhyoc_" + nowDate + ".log", System.IO.FileMode.Append);
            }
            catch (System.Exception e)
            {
                fs2 = new System.IO.FileStream("tohyo_log\\touhyoc_" + nowDateTime + ".log", System.IO.FileMode.Append);
            }
            Encoding enc = Encoding.GetEncoding("SHIFT_JIS");
            StreamWriter sw1 = null;
            try
            {
                sw1 = new StreamWriter(fs1, enc);
                sw1.WriteLine(Const.VERSION);
            }
            catch (System.Exception e)
            {
            }
            StreamWriter sw2 = null;
            try
            {
                sw2 = new StreamWriter(fs2, enc);
                sw2.WriteLine(AESUtils.Encrypt(Const.VERSION));
            }
            catch (System.Exception e)
            {
            }

            for (int i = 0; i < this.betDataWin5.displayBetDataWin5.Count; i++)
            {
                DisplayBetDataWin5 displayBetDataWin5 = this.betDataWin5.displayBetDataWin5[i];
                if (displayBetDataWin5.unfoldFlag == true)
                {
                    for (int j = 0; j < displayBetDataWin5.unfoldDisplayInformationWin5.Count; j++)
                    {
                        // An unfolded row logs one horse per race. The initial row logs each
                        // race's horses joined by commas.
                        string logString = nowDay;
                        logString += ",WIN5";
                        logString += "," + displayBetDataWin5.betNumber;
                        logString += "," + displayBetDataWin5.date;
                        logString += "," + displayBetDataWin5.unfoldDisplayInformationWin5[j].firstRace;
                        logString += "," + displayBetDataWin5.unfoldDisplayInformationWin5[j].secondRace;
                        logString += "," + displayBetDataWin5.unfoldDisplayInformationWin5[j].thirdRace;
                        logString += "," + displayBetDataWin5.unfoldDisplayInformationWin5[j].fourthRace;
                        logString += "," + displayBetDataWin5.unfoldDisplayInformationWin5[j].fifthRace;
                        string amt = displayBetDataWin5.unfoldDisplayInformationWin5[j].amount.Replace(",", "");
                        logString += "," + amt;

                        // Log出力
                        try
                        {
                            sw1.WriteLine(logString);
                        }
                        catch (System.Exception e)
                        {
                        }
                        try
                        {
                            sw2.WriteLine(AESUtils.Encrypt(logString));
                        }
                        catch (System.Exception e)
                        {
                        }
                    }
                }
                if (displayBetDataWin5.unfoldFlag == false)
                {
                    string logString = nowDay;
                    logString += ",WIN5";
                    logString += "," + displayBetDataWin5.betNumber;
                    logString += "," + displayBetDataWin5.date;
                    logString += "," + displayBetDataWin5.initialDisplayInformationWin5.firstRace;
                    logString += "," + displayBetDataWin5.initialDisplayInformationWin5.secondRace;
                    logString += "," + displayBetDataWin5.initialDisplayInformationWin5.thirdRace;
                    logString += "," + displayBetDataWin5.initialDisplayInformationWin5.fourthRace;
                    logString += "," + displayBetDataWin5.initialDisplayInformationWin5.fifthRace;
                    string amt = displayBetDataWin5.initialDisplayInformationWin5.amount.Replace(",", "");
                    logString += "," + amt;

                    // Log出力

                    try
                    {
                        sw1.WriteLine(logString);
                    }
                    catch (System.Exception e)
                    {
                    }
                    try
                    {
                        sw2.WriteLine(AESUtils.Encrypt(logString));
                    }
                    catch (System.Exception e)
                    {
                    }
                }
            }
            try
            {
                sw1.Close();
            }
            catch (System.Exception e)
            {
            }
            try
            {
                sw2.Close();
            }
            catch (System.Exception e)
            {
            }

            if (resultCode == Const.BETTING_INCLUDING_UNSUCCESSFUL)
            {
                MessageBox.Show(Const.BETTING_INCLUDING_UNSUCCESSFUL_WRN_MSG, "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.None);
            }

            //☆3-6
            this.displayBetFinishScreenWin5();
            return 0;
        }

        /// <summary>
        /// Shows only the betting screen; betNormal and betWin5 call bettingScreen.initialDisplay
        /// directly rather than through this method.
        /// </summary>
        public int displayBettingScreen()
        {
            //☆3-4
            this.bettingScreen.initialDisplay();
            return 0;
        }

        /// <summary>
        /// Appends the message of each failed response to errorInformation.errorMessage, with
        /// ERROR_MESSAGE_DELIMITER between messages. It then opens the finish screen and, if any
        /// response failed, an error screen beside it. The up-front check plus do-while visits each
        /// betResponseInformation entry once.
        /// </summary>
        public int displayBetFinishScreenNormal()
        {
            int i = 0;
            bool errorFlag = false;
            if (i < this.betResultInformation.betResponseInformation.Count)
            {
                do
                {
                    if (this.betResultInformation.betResponseInformation[i].betResultFlag == false)
                    {
                        if (errorFlag == false)
                        {
                            // The += adds to whatever errorMessage already holds, so the first
                            // failure's message goes in without a leading delimiter.
                            this.errorInformation.errorMessage +=  this.betResultInformation.betResponseInformation[i].errorMessage;
                            errorFlag = true;
                        }
                        else
                        {
                            this.errorInformation.errorMessage += Const.ERROR_MESSAGE_DELIMITER;
                            this.errorInformation.errorMessage += this.betResultInformation.betResponseInformation[i].errorMessage;
                        }
                    }
                    i++;
                }
                while (i < this.betResultInformation.betResponseInformation.Count);
            }
            BetFinishScreenNormal betFinishScreenNormal = new BetFinishScreenNormal(this.betDataNormal, this.betResultInformation);
            betFinishScreenNormal.initialDisplay();
            ErrorScreen errorScreen = null;
            if (errorFlag == true)
            {
                errorScreen = new ErrorScreen(this.errorInformation);
                errorScreen.initialDisplay(true);
            }
            // Application.DoEvents keeps messages flowing so the finish screen stays usable, and
            // the method returns only after that screen is hidden; the error screen is then closed
            // along with it.
            if (betFinishScreenNormal.Visible == true)
            {
                do
                {
                    Application.DoEvents();
                } while (betFinishScreenNormal.Visible == true);
            }
            if (errorScreen != null && errorScreen.Visible == true)
            {
                errorScreen.Close();
            }
            return 0;
        }

        /// <summary>
        /// Same as displayBetFinishScreenNormal, but builds BetFinishScreenWin5 from the WIN5 data.
        /// </summary>
        public int displayBetFinishScreenWin5()
        {
            int i = 0;
            bool errorFlag = false;
            if (i < this.betResultInformation.betResponseInformation.Count)
            {
                do
                {
                    if (this.betResultInformation.betResponseInformation[i].betResultFlag == false)
                    {
                        if (errorFlag == false)
                        {
                            this.errorInformation.errorMessage += this.betResultInformation.betResponseInformation[i].errorMessage;
                            errorFlag = true;
                        }
                        else
                        {
                            this.errorInformation.errorMessage += Const.ERROR_MESSAGE_DELIMITER;
                            this.errorInformation.errorMessage += this.betResultInformation.betResponseInformation[i].errorMessage;
                        }
                    }
                    i++;
                }
                while (i < this.betResultInformation.betResponseInformation.Count);
            }
            BetFinishScreenWin5 betFinishScreenWin5 = new BetFinishScreenWin5(this.betDataWin5, this.betResultInformation);
            betFinishScreenWin5.initialDisplay();
            ErrorScreen errorScreen = null;
            if (errorFlag == true)
            {
                errorScreen = new ErrorScreen(this.errorInformation);
                errorScreen.initialDisplay(true);
            }
            if (betFinishScreenWin5.Visible == true)
            {
                do
                {
                    Application.DoEvents();
                } while (betFinishScreenWin5.Visible == true);
            }
            if (errorScreen != null && errorScreen.Visible == true)
            {
                errorScreen.Close();
            }
            return 0;
        }

        /// <summary>
        /// Indexed by place code minus one, because parseCode maps "1" to 1: place code "5" selects
        /// PLACE_NAMES[4].
        /// </summary>
        private static readonly string[] PLACE_NAMES = { Const.JO_SAPPORO, Const.JO_HAKODATE, Const.JO_HUKUSHIMA, Const.JO_NIIGATA, Const.JO_TOKYO, Const.JO_NAKAYAMA, Const.JO_CHUKYO, Const.JO_KYOTO, Const.JO_HANSHIN, Const.JO_KOKURA };
        /// <summary>
        /// Indexed by bet type code minus one, so this order must match the bet type codes.
        /// </summary>
        private static readonly string[] SHIKI_NAMES = { Const.SHIKI_TANSHO, Const.SHIKI_HUKUSHO, Const.SHIKI_WAKUREN, Const.SHIKI_UMAREN, Const.SHIKI_WIDE, Const.SHIKI_UMATAN, Const.SHIKI_3HUKU, Const.SHIKI_3TAN };
        /// <summary>
        /// Indexed by (int)DayOfWeek, so Sunday is index 0 here and in WEEKDAY_CODES.
        /// </summary>
        private static readonly string[] WEEKDAY_NAMES = { Const.WEEKDAY_SUN, Const.WEEKDAY_MON, Const.WEEKDAY_TUE, Const.WEEKDAY_WED, Const.WEEKDAY_THU, Const.WEEKDAY_FRI, Const.WEEKDAY_SAT };
        private static readonly string[] WEEKDAY_CODES = { Const.WEEKDAY_CODE_SUN, Const.WEEKDAY_CODE_MON, Const.WEEKDAY_CODE_TUE, Const.WEEKDAY_CODE_WED, Const.WEEKDAY_CODE_THU, Const.WEEKDAY_CODE_FRI, Const.WEEKDAY_CODE_SAT };
        /// <summary>
        /// A character's position is its value: "9" is 9, "A" is 10 and "F" is 15.
        /// </summary>
        private const string CODE_CHARACTERS = "0123456789ABCDEF";

        // 最初に失敗した投票要求のエラーコード
        private int betErrorCode;

        //☆3-3 投票内容確認（通常）
        public int displayBetCheckScreenNormal()
        {
            // A null result means readBetDataFile has already shown the error and stored its code
            // in errorInformation.
            string[] lines = this.readBetDataFile();
            if (lines == null)
            {
                return this.errorInformation.resultCode;
            }
            long total = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                // Line numbers start at 1 and become betNumber, so error messages and log lines
                // point at the file line.
                InputBetDataNormal input = this.parseBetDataNormal(lines[i], i + 1);
                CKounyuItem item = input == null ? null : this.makeKounyuItem(input);
                // A line is rejected if its fields fail the checks or if expansion yields no
                // combinations. Processing stops at the first bad line, and lines already accepted
                // stay in betDataNormal.
                if (item == null || item.GetnumBet() == 0)
                {
                    return this.showBetDataCheckError(i + 1);
                }
                // The expansion count is stored because normalBets rebuilds the item later and
                // loops this many times, so this check must run before sending.
                input.combinationNumber = item.GetnumBet();
                int shiki = int.Parse(input.betType);
                // The file amount is in purchase units. It is multiplied by PURCHASE_UNIT for
                // display, while the bet strings keep the raw file digits.
                long amount = long.Parse(input.amount) * Const.PURCHASE_UNIT;

                DisplayBetDataNormal display = new DisplayBetDataNormal();
                display.betNumber = input.betNumber.ToString();
                display.date = this.formatRaceDate(input.date);
                // placeCode and raceNumber have passed parseCode, so IndexOf returns their value:
                // race code "C" is shown as "12".
                display.placeName = PLACE_NAMES[CODE_CHARACTERS.IndexOf(input.placeCode) - 1];
                display.raceNumber = CODE_CHARACTERS.IndexOf(input.raceNumber).ToString();
                // A normal bet shows its single combination. Other methods show the bet type, the
                // method name and the multi marker, with the combinations listed in the unfolded
                // rows.
                if (input.betMethod == Const.BET_METHOD_CODE_NORMAL)
                {
                    display.initialDisplayInformationNormal.betContent = this.formatCombination(shiki, item.GetSubItem(0).iKaime);
                }
                else
                {
                    display.initialDisplayInformationNormal.betContent = SHIKI_NAMES[shiki - 1] + " " + this.methodName(input.betMethod, shiki)
                        + (input.multiFlag == Const.MULTIFLAG_SPECIFIED ? Const.MULTI_FLAG : "");
                }
                // The headline amount is the amount per combination times the combination count: a
                // file amount of 2 with 6 combinations shows 12 × PURCHASE_UNIT.
                display.initialDisplayInformationNormal.amount = string.Format("{0:#,0}", amount * input.combinationNumber);
                // Unfolded rows are built when there are several combinations or the method is not
                // normal, one row per combination, each with the amount per combination.
                if (input.combinationNumber > 1 || input.betMethod != Const.BET_METHOD_CODE_NORMAL)
                {
                    display.unfoldFlag = true;
                    for (int j = 0; j < input.combinationNumber; j++)
                    {
                        UnfoldDisplayInformationNormal unfold = new UnfoldDisplayInformationNormal();
                        unfold.betContent = this.formatCombination(shiki, item.GetSubItem(j).iKaime);
                        unfold.amount = string.Format("{0:#,0}", amount);
                        display.unfoldDisplayInformationNormal.Add(unfold);
                    }
                }
                this.betDataNormal.inputBetDataNormal.Add(input);
                this.betDataNormal.displayBetDataNormal.Add(display);
                total += amount * input.combinationNumber;
            }
            this.betDataNormal.totalAmount = total.ToString();

            BetCheckScreenNormal betCheckScreenNormal = new BetCheckScreenNormal(this.subscriberInformation.balanceInformation, this.betDataNormal);
            betCheckScreenNormal.initialDisplay();
            // Any dialog result other than OK is reported as BETTING_CANCEL, and betNormal stops
            // there.
            return betCheckScreenNormal.DialogResult == DialogResult.OK ? 0 : Const.BETTING_CANCEL;
        }

        //☆3-3 投票内容確認（WIN5）
        public int displayBetCheckScreenWin5()
        {
            string[] lines = this.readBetDataFile();
            if (lines == null)
            {
                return this.errorInformation.resultCode;
            }
            long total = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                // parseBetDataWin5 has already required five race groups, so races[0] to races[4]
                // below exist.
                InputBetDataWin5 input = this.parseBetDataWin5(lines[i], i + 1);
                if (input == null)
                {
                    return this.showBetDataCheckError(i + 1);
                }
                // The amount per combination is in purchase units; the headline amount and the
                // total use the same product as the normal check.
                List<int[]> races = this.parseHorseNumbers(input.horseNumber);
                long amount = long.Parse(input.amount) * Const.PURCHASE_UNIT;

                DisplayBetDataWin5 display = new DisplayBetDataWin5();
                display.betNumber = input.betNumber.ToString();
                display.date = this.formatRaceDate(input.date);
                display.combinationNumber = input.combinationNumber.ToString();
                display.initialDisplayInformationWin5.firstRace = string.Join(",", races[0]);
                display.initialDisplayInformationWin5.secondRace = string.Join(",", races[1]);
                display.initialDisplayInformationWin5.thirdRace = string.Join(",", races[2]);
                display.initialDisplayInformationWin5.fourthRace = string.Join(",", races[3]);
                display.initialDisplayInformationWin5.fifthRace = string.Join(",", races[4]);
                display.initialDisplayInformationWin5.amount = string.Format("{0:#,0}", amount * input.combinationNumber);
                // Example: selections of 2, 1, 1, 3 and 1 horses give 6 combinations, so 6
                // unfolded rows are made, each with the amount per combination.
                if (input.combinationNumber > 1)
                {
                    display.unfoldFlag = true;
                    foreach (int[] combination in this.win5Combinations(races))
                    {
                        UnfoldDisplayInformationWin5 unfold = new UnfoldDisplayInformationWin5();
                        unfold.firstRace = combination[0].ToString();
                        unfold.secondRace = combination[1].ToString();
                        unfold.thirdRace = combination[2].ToString();
                        unfold.fourthRace = combination[3].ToString();
                        unfold.fifthRace = combination[4].ToString();
                        unfold.amount = string.Format("{0:#,0}", amount);
                        display.unfoldDisplayInformationWin5.Add(unfold);
                    }
                }
                this.betDataWin5.inputBetDataWin5.Add(input);
                this.betDataWin5.displayBetDataWin5.Add(display);
                total += amount * input.combinationNumber;
            }
            this.betDataWin5.totalAmount = total.ToString();

            BetCheckScreenWin5 betCheckScreenWin5 = new BetCheckScreenWin5(this.subscriberInformation.balanceInformation, this.betDataWin5);
            betCheckScreenWin5.initialDisplay();
            return betCheckScreenWin5.DialogResult == DialogResult.OK ? 0 : Const.BETTING_CANCEL;
        }

        //☆3-5 投票要求（通常）
        public int sendBetRequestNormal()
        {
            // Each line expands to its bet strings through normalBets. A failed or unreadable
            // reply becomes an empty BetResponseNormal, whose null erc addBetResponseInformation
            // records as a connection error.
            List<InputBetDataNormal> inputs = this.betDataNormal.inputBetDataNormal;
            return this.sendBetRequests(inputs.Count, i => this.normalBets(inputs[i]), i => inputs[i].date,
                Const.BETTING_NORMAL_URL, Const.REQID_BETTING_NORMAL, Const.PARAM_NB, (json, firstBetNumber, lastBetNumber) =>
                {
                    BetResponseNormal response = this.readBetResponse<BetResponseNormal>(json) ?? new BetResponseNormal();
                    this.addBetResponseInformation(response.erc, response.erm, response.mzj, response.uk, response.rti, response.scc, firstBetNumber, lastBetNumber);
                });
        }

        //☆3-5 投票要求（WIN5）
        public int sendBetRequestWin5()
        {
            // Same batching as sendBetRequestNormal; each WIN5 line expands through win5Bets and
            // is sent under PARAM_GNB.
            List<InputBetDataWin5> inputs = this.betDataWin5.inputBetDataWin5;
            return this.sendBetRequests(inputs.Count, i => this.win5Bets(inputs[i]), i => inputs[i].date,
                Const.BETTING_WIN5_URL, Const.REQID_BETTING_WIN5, Const.PARAM_GNB, (json, firstBetNumber, lastBetNumber) =>
                {
                    BetResponseWin5 response = this.readBetResponse<BetResponseWin5>(json) ?? new BetResponseWin5();
                    this.addBetResponseInformation(response.erc, response.erm, response.mzj, response.uk, response.rti, response.scc, firstBetNumber, lastBetNumber);
                });
        }

        // 投票データをBETTING_LIMIT_COUNT件ずつ送信し、応答を記録して結果をまとめます。
        private int sendBetRequests(int lineCount, Func<int, List<string>> lineBets, Func<int, string> lineDate,
            string url, string reqid, string betParameter, Action<string, int, int> recordResponse)
        {
            int sentCount = 0;
            for (int first = 0; first < lineCount; first += Const.BETTING_LIMIT_COUNT)
            {
                int last = Math.Min(first + Const.BETTING_LIMIT_COUNT, lineCount) - 1;
                List<string> bets = new List<string>();
                for (int i = first; i <= last; i++)
                {
                    bets.AddRange(lineBets(i));
                }
                // sentCount counts bet strings, not lines, because finishBetRequests compares it
                // with the accepted combination count.
                sentCount += bets.Count;
                // The date of the batch's first line picks the weekday code for the whole batch. A
                // failed batch is recorded and the later batches are still sent.
                recordResponse(this.postBetRequest(url, reqid, betParameter, lineDate(first), bets), first + 1, last + 1);
            }
            return this.finishBetRequests(sentCount);
        }

        // 通常投票データ1行の買い目ごとの投票内容：日付、場、レース、式別、方式、馬番3つ、金額（百円単位）。
        private List<string> normalBets(InputBetDataNormal input)
        {
            // The item is rebuilt from the line, and combination j supplies three horse numbers
            // written as two digits each; an unused position holds 0 and so becomes "00". Example:
            // {3, 12, 0} gives "031200", followed by the amount padded to PURCHASE_DIGIT.
            List<string> bets = new List<string>();
            CKounyuItem item = this.makeKounyuItem(input);
            string head = input.date + input.placeCode + input.raceNumber + input.betType + this.bettingFlag(input.betMethod, input.multiFlag);
            for (int j = 0; j < input.combinationNumber; j++)
            {
                int[] kaime = item.GetSubItem(j).iKaime;
                bets.Add(head + kaime[0].ToString("00") + kaime[1].ToString("00") + kaime[2].ToString("00") + input.amount.PadLeft(Const.PURCHASE_DIGIT, '0'));
            }
            return bets;
        }

        // WIN5投票データ1行の買い目ごとの投票内容：選択方式、区分、フラグ、日付、5レースの馬番、金額（百円単位）。
        private List<string> win5Bets(InputBetDataWin5 input)
        {
            // Yields one string per combination from win5Combinations, so the count equals the
            // combinationNumber set during parsing.
            List<string> bets = new List<string>();
            foreach (int[] combination in this.win5Combinations(this.parseHorseNumbers(input.horseNumber)))
            {
                StringBuilder bet = new StringBuilder(Const.SELECT_METHOD_GNB + Const.SELECT_KUBUN + Const.BETTING_FLAG_WIN5 + input.date);
                foreach (int horse in combination)
                {
                    bet.Append(horse.ToString("00"));
                }
                bets.Add(bet.Append(input.amount.PadLeft(Const.PURCHASE_DIGIT, '0')).ToString());
            }
            return bets;
        }

        // 投票データファイルを読み込みます。存在しない場合はエラー画面を表示してnullを返します。
        private string[] readBetDataFile()
        {
            // A null path or a missing file shows the error screen and returns null so the caller
            // stops. An empty file gives no lines, and the check screen then shows a total of 0.
            if (this.subscriberInformation.betDataFilePath == null || !File.Exists(this.subscriberInformation.betDataFilePath))
            {
                this.showError(Const.BETTING_DATAFILE_EXISTS_ERROR, Const.BETTING_DATAFILE_EXISTS_ERROR_MSG);
                return null;
            }
            return File.ReadAllLines(this.subscriberInformation.betDataFilePath, Encoding.GetEncoding("SHIFT_JIS"));
        }

        /// <summary>
        /// Reports a rejected data line, with its 1-based number placed into the message.
        /// </summary>
        private int showBetDataCheckError(int lineNumber)
        {
            return this.showError(Const.BETTING_DATAFILE_CHECK_ERROR, string.Format(Const.BETTING_DATAFILE_CHECK_ERROR_MSG, lineNumber));
        }

        /// <summary>
        /// Overwrites errorInformation's code and message, shows the error screen and returns the
        /// code, so callers can return this result directly.
        /// </summary>
        private int showError(int resultCode, string errorMessage)
        {
            this.errorInformation.resultCode = resultCode;
            this.errorInformation.errorMessage = errorMessage;
            ErrorScreen errorScreen = new ErrorScreen(this.errorInformation);
            errorScreen.initialDisplay(false);
            return resultCode;
        }

        // 通常投票データ1行の項目をチェックします。不正な場合はnullを返します（買い目数は展開後に呼び出し元で確認します）。
        private InputBetDataNormal parseBetDataNormal(string line, int betNumber)
        {
            // Fields in order are the date, place, race, bet type, method, multi flag, horse
            // numbers and amount. The || chain stops at the first failed check, so items[7] is
            // read only after the count check has passed.
            string[] items = line.Split((char)Const.BETDATA_DELIMITER);
            if (items.Length != Const.BETDATA_NORMAL_ITEMS || this.parseRaceDate(items[0]) == null
                || this.parseCode(items[1], Const.JO_CODE_DIGIT, Const.JO_CODE_MIN, Const.JO_CODE_MAX) < 0
                || this.parseCode(items[2], Const.RACE_NO_DIGIT, Const.RACE_NO_MIN, Const.RACE_NO_MAX) < 0
                || this.parseCode(items[3], Const.SHIKI_DIGIT, Const.SHIKI_MIN, Const.SHIKI_MAX) < 0
                || this.parseCode(items[4], Const.BETTING_METHOD_DIGIT, Const.BETTING_METHOD_MIN, Const.BETTING_METHOD_MAX) < 0
                || this.parseCode(items[5], Const.MULTIFLAG_DIGIT, Const.MULTIFLAG_MIN, Const.MULTIFLAG_MAX) < 0
                || !this.checkAmount(items[7]))
            {
                return null;
            }
            // The number of horse groups must match what groupCount gives for this method and bet
            // type.
            List<int[]> groups = this.parseHorseNumbers(items[6]);
            if (groups == null || groups.Count != this.groupCount(items[4], int.Parse(items[3])))
            {
                return null;
            }
            InputBetDataNormal input = new InputBetDataNormal();
            input.betNumber = betNumber;
            input.date = items[0];
            input.placeCode = items[1];
            input.raceNumber = items[2];
            input.betType = items[3];
            input.betMethod = items[4];
            input.multiFlag = items[5];
            input.horseNumber = items[6];
            input.amount = items[7];
            // The normal method takes exactly one horse in each group; a group with more horses
            // rejects the line.
            if (input.betMethod == Const.BET_METHOD_CODE_NORMAL && groups.Exists(group => group.Length != 1))
            {
                return null;
            }
            return input;
        }

        // WIN5投票データ1行をチェックします。不正な場合はnullを返します。
        private InputBetDataWin5 parseBetDataWin5(string line, int betNumber)
        {
            string[] items = line.Split((char)Const.BETDATA_DELIMITER);
            // WIN5 lines have three fields: the date, the horse numbers and the amount.
            if (items.Length != Const.BETDATA_WIN5_ITEMS || this.parseRaceDate(items[0]) == null || !this.checkAmount(items[2]))
            {
                return null;
            }
            List<int[]> races = this.parseHorseNumbers(items[1]);
            // Exactly five groups are required, one for each race.
            if (races == null || races.Count != 5)
            {
                return null;
            }
            InputBetDataWin5 input = new InputBetDataWin5();
            input.betNumber = betNumber;
            input.date = items[0];
            input.horseNumber = items[1];
            input.amount = items[2];
            // The combination count is the product of the horses per race: 2, 1, 1, 3 and 1 give
            // 6.
            input.combinationNumber = 1;
            foreach (int[] race in races)
            {
                input.combinationNumber *= race.Length;
            }
            return input;
        }

        private DateTime? parseRaceDate(string item)
        {
            DateTime date;
            // Both the exact length and an exact parse under the invariant culture are required,
            // so a date that does not exist on the calendar also gives null.
            if (item.Length == Const.RACEYMD_DIGIT && DateTime.TryParseExact(item, Const.RACEYMD_FORMAT, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                return date;
            }
            return null;
        }

        // 1桁のコード（1～9、A～F）を数値にします。桁数・範囲外の場合は-1を返します。
        private int parseCode(string item, int digit, int min, int max)
        {
            // Only an item of exactly digit characters is looked up, and its position in
            // CODE_CHARACTERS is its value. Example: ("B", 1, 1, 12) returns 11 and ("D", 1, 1,
            // 12) returns -1.
            int value = item.Length == digit ? CODE_CHARACTERS.IndexOf(item) : -1;
            return value >= min && value <= max ? value : -1;
        }

        private bool checkAmount(string item)
        {
            int amount;
            // char.IsDigit rules out signs and spaces that int.TryParse would accept, and the
            // length bound keeps the amount within PURCHASE_DIGIT characters so padding it in the
            // bet strings never cuts it.
            return item.Length <= Const.PURCHASE_DIGIT && item.Length > 0 && item.All(char.IsDigit)
                && int.TryParse(item, out amount) && amount >= Const.PURCHASE_MIN && amount <= Const.PURCHASE_MAX;
        }

        // 馬番（UMAKUMI_DELIMITER区切りの組、各組は2桁の番号の並び）を読みます。不正な場合はnullを返します。
        private List<int[]> parseHorseNumbers(string item)
        {
            // With two-digit numbers, "0112" reads as {1, 12}. An empty group, such as one from a
            // doubled delimiter, a length that is not a whole number of numbers, or a number out
            // of range returns null.
            List<int[]> groups = new List<int[]>();
            foreach (string group in item.Split((char)Const.UMAKUMI_DELIMITER))
            {
                if (group.Length == 0 || group.Length % Const.UMAKUMI_DIGIT != 0 || !group.All(char.IsDigit))
                {
                    return null;
                }
                int[] numbers = new int[group.Length / Const.UMAKUMI_DIGIT];
                for (int i = 0; i < numbers.Length; i++)
                {
                    numbers[i] = int.Parse(group.Substring(i * Const.UMAKUMI_DIGIT, Const.UMAKUMI_DIGIT));
                    if (numbers[i] < Const.UMAKUMI_MIN || numbers[i] > Const.UMAKUMI_MAX)
                    {
                        return null;
                    }
                }
                groups.Add(numbers);
            }
            return groups;
        }

        // 方式ごとの馬番の組数：通常・フォーメーションは式別の着順数、BOXは1、軸1頭の流しは軸と相手、軸2頭の流しは軸2つと相手。
        private int groupCount(string betMethod, int shiki)
        {
            switch (betMethod)
            {
                case Const.BET_METHOD_CODE_NORMAL:
                case Const.BET_METHOD_CODE_FORMATION:
                    // Bet types 1 and 2 take one group, types 3 to 6 take two, and types 7 and
                    // above take three.
                    return shiki <= 2 ? 1 : (shiki <= 6 ? 2 : 3);
                case Const.BET_METHOD_CODE_BOX:
                    return 1;
                case Const.BET_METHOD_CODE_1_JIKU:
                case Const.BET_METHOD_CODE_2_CHAKU:
                case Const.BET_METHOD_CODE_3_CHAKU:
                    return 2;
                default:
                    // Any other method code takes three groups.
                    return 3;
            }
        }

        // 投票データ1行を買い目に展開します。組は展開処理の読む列の順（軸が先、相手は3列目）に入ります。
        private CKounyuItem makeKounyuItem(InputBetDataNormal input)
        {
            // Must get a line that passed parseBetDataNormal, since the horse groups are parsed
            // again here without a null check. MakeSubItems runs after every number has been
            // marked and before callers read GetnumBet or GetSubItem.
            CKounyuItem item = new CKounyuItem();
            int method = int.Parse(input.betMethod);
            item.SetHoushiki(method);
            item.SetShikibetsu(int.Parse(input.betType));
            item.SetMulti(input.multiFlag == Const.MULTIFLAG_SPECIFIED);
            item.SetKounyuKingaku(int.Parse(input.amount));
            List<int[]> groups = this.parseHorseNumbers(input.horseNumber);
            for (int g = 0; g < groups.Count; g++)
            {
                // For method codes 3 to 5 the second group goes to column 3, so groups
                // [axis][partners] fill columns 1 and 3; for every other method, group g goes to
                // column g + 1.
                int column = (g == 1 && method >= 3 && method <= 5) ? 3 : g + 1;
                foreach (int number in groups[g])
                {
                    item.SetKaime(column, number, true);
                }
            }
            item.MakeSubItems();
            return item;
        }

        private List<int[]> win5Combinations(List<int[]> races)
        {
            // Builds the cartesian product race by race, starting from one empty combination:
            // {1,2} then {3,4} gives [1,3], [1,4], [2,3], [2,4], with earlier races changing
            // slowest. An empty race list gives one empty combination.
            List<int[]> combinations = new List<int[]> { new int[0] };
            foreach (int[] race in races)
            {
                List<int[]> next = new List<int[]>();
                foreach (int[] combination in combinations)
                {
                    foreach (int horse in race)
                    {
                        int[] longer = new int[combination.Length + 1];
                        combination.CopyTo(longer, 0);
                        longer[combination.Length] = horse;
                        next.Add(longer);
                    }
                }
                combinations = next;
            }
            return combinations;
        }

        private string formatRaceDate(string date)
        {
            // The date has already passed parseRaceDate, so .Value has a value here; the weekday
            // name is added in brackets.
            DateTime raceDate = this.parseRaceDate(date).Value;
            return raceDate.ToString(Const.DATE_FORMAT_YMD, System.Globalization.DateTimeFormatInfo.InvariantInfo) + "(" + WEEKDAY_NAMES[(int)raceDate.DayOfWeek] + ")";
        }

        private string formatCombination(int shiki, int[] kaime)
        {
            string separator = this.isOrderedShiki(shiki) ? "→" : "-";
            // Zeros mark unused positions and are dropped, so for an ordered type {3, 12, 0} shows
            // as "3→12", and for an unordered type as "3-12".
            return SHIKI_NAMES[shiki - 1] + " " + string.Join(separator, kaime.Where(number => number != 0));
        }

        // 着順のある式別（馬単・3連単）かどうか
        private bool isOrderedShiki(int shiki)
        {
            return shiki.ToString() == Const.SHIKI_CODE_UMATAN || shiki.ToString() == Const.SHIKI_CODE_3TAN;
        }

        private string methodName(string betMethod, int shiki)
        {
            // Ordered bet types get the method names based on finishing position, and unordered
            // types get the axis names, for the two methods where they differ.
            bool chaku = this.isOrderedShiki(shiki);
            switch (betMethod)
            {
                case Const.BET_METHOD_CODE_FORMATION: return Const.BETTING_METHOD_FORMATION;
                case Const.BET_METHOD_CODE_BOX: return Const.BETTING_METHOD_BOX;
                case Const.BET_METHOD_CODE_1_JIKU: return chaku ? Const.BETTING_METHOD_1_CHAKU : Const.BETTING_METHOD_1_JIKU;
                case Const.BET_METHOD_CODE_2_CHAKU: return Const.BETTING_METHOD_2_CHAKU;
                case Const.BET_METHOD_CODE_3_CHAKU: return Const.BETTING_METHOD_3_CHAKU;
                case Const.BET_METHOD_CODE_2_JIKU: return chaku ? Const.BETTING_METHOD_12_CHAKU : Const.BETTING_METHOD_2_JIKU;
                case Const.BET_METHOD_CODE_13_CHAKU: return Const.BETTING_METHOD_13_CHAKU;
                case Const.BET_METHOD_CODE_23_CHAKU: return Const.BETTING_METHOD_23_CHAKU;
                default: return Const.BETTING_METHOD_NORMAL;
            }
        }

        private string bettingFlag(string betMethod, string multiFlag)
        {
            // Normal, formation and box have fixed flags. Every other method is sent as a flow,
            // and for a flow the multi flag chooses between the two flow flags.
            switch (betMethod)
            {
                case Const.BET_METHOD_CODE_NORMAL: return Const.BETTING_FLAG_NORMAL;
                case Const.BET_METHOD_CODE_FORMATION: return Const.BETTING_FLAG_FORMATION;
                case Const.BET_METHOD_CODE_BOX: return Const.BETTING_FLAG_BOX;
                default: return multiFlag == Const.MULTIFLAG_SPECIFIED ? Const.BETTING_FLAG_NAGASHI_MULTI : Const.BETTING_FLAG_NAGASHI;
            }
        }

        // 投票要求を送信し、応答本文を返します。通信できない場合はnullを返します。
        private string postBetRequest(string url, string reqid, string betParameter, string firstDate, List<string> bets)
        {
            // TS is the sum of the last PURCHASE_DIGIT characters of every bet string, which hold
            // the padded purchase units: padded amounts of 5 and 3 give "8".
            long total = 0;
            foreach (string bet in bets)
            {
                total += long.Parse(bet.Substring(bet.Length - Const.PURCHASE_DIGIT));
            }
            // A list of pairs is used instead of a dictionary because the bet parameter key
            // repeats once for every bet string.
            List<KeyValuePair<string, string>> data = new List<KeyValuePair<string, string>>();
            data.Add(new KeyValuePair<string, string>(Const.PARAM_REQID, reqid));
            data.Add(new KeyValuePair<string, string>(Const.PARAM_INETID, this.subscriberInformation.inetId));
            data.Add(new KeyValuePair<string, string>(Const.PARAM_UH, this.subscriberInformation.operationDate));
            data.Add(new KeyValuePair<string, string>(Const.PARAM_U, this.subscriberInformation.userInformation));
            data.Add(new KeyValuePair<string, string>(Const.PARAM_NM, this.subscriberInformation.memberType));
            data.Add(new KeyValuePair<string, string>(Const.PARAM_MZJ, this.subscriberInformation.balanceInformation));
            // The weekday code comes from the first line's date, as passed in by sendBetRequests.
            data.Add(new KeyValuePair<string, string>(Const.PARAM_YBCD, WEEKDAY_CODES[(int)this.parseRaceDate(firstDate).Value.DayOfWeek]));
            data.Add(new KeyValuePair<string, string>(Const.PARAM_TINP, Const.SELECT_METHOD_BETTING));
            data.Add(new KeyValuePair<string, string>(Const.PARAM_WRT, Const.JUDGE_FLAG));
            data.Add(new KeyValuePair<string, string>(Const.PARAM_TS, total.ToString()));
            foreach (string bet in bets)
            {
                data.Add(new KeyValuePair<string, string>(betParameter, bet));
            }
            try
            {
                // Waits on .Result. A status other than OK, or any exception, returns null, which
                // the caller records as a failed batch.
                HttpResponseMessage res = httpClient.PostAsync(url, new FormUrlEncodedContent(data)).Result;
                if (res.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    return null;
                }
                return res.Content.ReadAsStringAsync().Result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private T readBetResponse<T>(string json) where T : class
        {
            // Both a missing body and a body that fails to deserialize give null, which the
            // callers replace with an empty response.
            if (json == null)
            {
                return null;
            }
            try
            {
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
                {
                    return (T)serializer.ReadObject(ms);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        // 1回の投票要求の結果を記録します。
        // ercがnullの場合は応答が得られなかったものとします。
        private void addBetResponseInformation(string erc, string erm, string mzj, string uk, string rti, string scc, int firstBetNumber, int lastBetNumber)
        {
            BetResponseInformation information = new BetResponseInformation();
            int acceptCount;
            int resultCode = 0;
            // A batch counts as accepted only when erc is the OK code and scc parses as the
            // accepted combination count.
            if (erc == Const.IPAT_RESPONSE_OK && int.TryParse(scc, out acceptCount))
            {
                information.betResultFlag = true;
                information.balanceInformation = mzj;
                information.acceptNumber = uk;
                information.acceptTime = rti;
                information.acceptCombinationNumber = acceptCount;
            }
            else if (erc == null || erc == Const.IPAT_RESPONSE_OK)
            {
                // Reached both when there was no reply (erc null) and when erc is OK but scc
                // cannot be read; both are reported with the batch's line range.
                information.errorMessage = string.Format(Const.BETTING_CONNECTION_ERROR_MSG, firstBetNumber, lastBetNumber);
                resultCode = Const.BETTING_CONNECTION_ERROR;
            }
            else if (erc == Const.IPAT_RESPONSE_SEQERR)
            {
                information.errorMessage = string.Format(Const.BETTING_ERROR_SEQEER_MSG, firstBetNumber, lastBetNumber);
                resultCode = Const.BETTING_SEQ_ERROR;
            }
            else
            {
                // Any other code is reported with the server's erm text and the batch's line
                // range.
                information.errorMessage = string.Format(Const.BETTING_ERROR_MSG, firstBetNumber, lastBetNumber, erm);
                resultCode = Const.BETTING_ERROR;
            }
            // Accepted batches give 0, so betErrorCode keeps the first nonzero code, even when
            // earlier batches were accepted.
            if (this.betErrorCode == 0)
            {
                this.betErrorCode = resultCode;
            }
            // One record is appended per batch, in send order, whatever the outcome.
            this.betResultInformation.betResponseInformation.Add(information);
        }

        // 投票結果をまとめます。全件受付は0、一部未受付は-400、受付なしはエラー画面を表示してそのコードを返します。
        private int finishBetRequests(int sentCount)
        {
            int acceptCount = 0;
            BetResponseInformation lastAccepted = null;
            List<string> errorMessages = new List<string>();
            // Accepted counts are summed across batches, and the last accepted batch supplies the
            // balance, accept number and accept time shown on the finish screen.
            foreach (BetResponseInformation information in this.betResultInformation.betResponseInformation)
            {
                if (information.betResultFlag)
                {
                    acceptCount += information.acceptCombinationNumber;
                    lastAccepted = information;
                }
                else
                {
                    errorMessages.Add(information.errorMessage);
                }
            }
            if (lastAccepted == null)
            {
                // With no accepted batch, the joined messages of all batches are shown together
                // with the first error code, and that code is returned.
                return this.showError(this.betErrorCode, string.Join(Const.ERROR_MESSAGE_DELIMITER, errorMessages));
            }
            this.betResultInformation.displayBalanceInformation = lastAccepted.balanceInformation;
            this.betResultInformation.displayAcceptNumber = lastAccepted.acceptNumber;
            this.betResultInformation.displayAcceptTime = lastAccepted.acceptTime;
            this.betResultInformation.displayAcceptCombinationNumber = acceptCount.ToString();
            // Example: 25 bet strings sent in batches accepting 10, 10 and none gives 20, which is
            // not 25, so the partial-acceptance code is returned.
            return acceptCount == sentCount ? 0 : Const.BETTING_INCLUDING_UNSUCCESSFUL;
        }
    }
}
