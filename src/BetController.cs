using System;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace BriviLin
{
    public partial class BetController : IpatBase
    {
        private BetDataNormal betDataNormal;
        private BetDataWin5 betDataWin5;
        private BetResultInformation betResultInformation;
        private BettingScreen bettingScreen;

        public BetController(SubscriberInformation subscriberInformation) : base(subscriberInformation)
        {
            this.betDataNormal = new BetDataNormal();
            this.betDataWin5 = new BetDataWin5();
            this.betResultInformation = new BetResultInformation();
            this.bettingScreen = new BettingScreen();
        }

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
            if (this.bettingScreen.Visible == true)
            {
                this.bettingScreen.Close();
            }
            if (resultCode != 0 && resultCode != -400)
            {
                return resultCode;
            }

            string nowDay2;
            DateTime dt = DateTime.Now;
            nowDay2 = dt.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            string nowDay = dt.ToString("yyyyMMdd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            string nowDay3 = dt.ToString("yyyyMMddHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            // Log

            DirectoryInfo di1 = new System.IO.DirectoryInfo(Directory.GetCurrentDirectory());
            DirectoryInfo di2 = di1.CreateSubdirectory("tohyo_log");
            FileStream fs1 = null;
            try
            {
                fs1 = new System.IO.FileStream("tohyo_log\\touhyo_" + nowDay2 + ".log", System.IO.FileMode.Append);
            }
            catch (System.Exception e)
            {
                fs1 = new System.IO.FileStream("tohyo_log\\touhyo_" + nowDay3 + ".log", System.IO.FileMode.Append);
            }
            FileStream fs2 = null;
            try
            {
                fs2 = new System.IO.FileStream("tohyo_log\\touhyoc_" + nowDay2 + ".log", System.IO.FileMode.Append);
            }
            catch (System.Exception e)
            {
                fs2 = new System.IO.FileStream("tohyo_log\\touhyoc_" + nowDay3 + ".log", System.IO.FileMode.Append);
            }
            Encoding enc = Encoding.GetEncoding("SHIFT_JIS");
            StreamWriter sw1 = null;
            try
            {
                sw1 = new StreamWriter(fs1, enc);
                sw1.WriteLine("TFJV投票モジュール Ver1.01");
            }
            catch (System.Exception e)
            {
            }
            StreamWriter sw2 = null;
            try
            {
                sw2 = new StreamWriter(fs2, enc);
                sw2.WriteLine(AESUtils.Encrypt("TFJV投票モジュール Ver1.01"));
            }
            catch (System.Exception e)
            {
            }

            for (int i = 0; i < this.betDataNormal.displayBetDataNormal.Count; i++)
            {
                DisplayBetDataNormal displayBetDataNormal = this.betDataNormal.displayBetDataNormal[i];
                if (displayBetDataNormal.unfoldFlag == true)
                {
                    for (int j = 0; j < displayBetDataNormal.unfoldDisplayInformationNormal.Count; j++)
                    {
                        string logString = nowDay;
                        logString += ",通常投票";
                        logString += "," + displayBetDataNormal.betNumber;
                        logString += "," + displayBetDataNormal.date;
                        logString += "," + displayBetDataNormal.placeName;
                        logString += "," + displayBetDataNormal.raceNumber;
                        logString += "," + displayBetDataNormal.unfoldDisplayInformationNormal[j].betContent;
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

            if (resultCode == -400)
            {
                string msg = "続いて表示される買い目は\r\n締切・出走取消等により一部投票ができていない可能性があります。\r\nJRAネット投票サイトで投票が完了しているかご確認ください。";
                MessageBox.Show(msg, "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.None);
            }

            //☆3-6
            this.displayBetFinishScreenNormal();
            return 0;
        }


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
            if (resultCode != 0 && resultCode != -400)
            {
                return resultCode;
            }


            string nowDay2;
            DateTime dt = DateTime.Now;
            nowDay2 = dt.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            string nowDay = dt.ToString("yyyyMMdd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            string nowDay3 = dt.ToString("yyyyMMddHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            // Log

            DirectoryInfo di1 = new System.IO.DirectoryInfo(Directory.GetCurrentDirectory());
            DirectoryInfo di2 = di1.CreateSubdirectory("tohyo_log");
            FileStream fs1 = null;
            try
            {
                fs1 = new System.IO.FileStream("tohyo_log\\touhyo_" + nowDay2 + ".log", System.IO.FileMode.Append);
            }
            catch (System.Exception e)
            {
                fs1 = new System.IO.FileStream("tohyo_log\\touhyo_" + nowDay3 + ".log", System.IO.FileMode.Append);
            }
            FileStream fs2 = null;
            try
            {
                fs2 = new System.IO.FileStream("tohyo_log\\touhyoc_" + nowDay2 + ".log", System.IO.FileMode.Append);
            }
            catch (System.Exception e)
            {
                fs2 = new System.IO.FileStream("tohyo_log\\touhyoc_" + nowDay3 + ".log", System.IO.FileMode.Append);
            }
            Encoding enc = Encoding.GetEncoding("SHIFT_JIS");
            StreamWriter sw1 = null;
            try
            {
                sw1 = new StreamWriter(fs1, enc);
                sw1.WriteLine("TFJV投票モジュール Ver1.01");
            }
            catch (System.Exception e)
            {
            }
            StreamWriter sw2 = null;
            try
            {
                sw2 = new StreamWriter(fs2, enc);
                sw2.WriteLine(AESUtils.Encrypt("TFJV投票モジュール Ver1.01"));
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

            if (resultCode == -400)
            {
                string msg = "続いて表示される買い目は\r\n締切・出走取消等により一部投票ができていない可能性があります。\r\nJRAネット投票サイトで投票が完了しているかご確認ください。";
                MessageBox.Show(msg, "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.None);
            }

            //☆3-6
            this.displayBetFinishScreenWin5();
            return 0;
        }

        public int displayBettingScreen()
        {
            //☆3-4
            this.bettingScreen.initialDisplay();
            return 0;
        }

        public int displayBetFinishScreenNormal()
        {
            int i = 0;
            bool flag = false;
            if (i < this.betResultInformation.betResponseInformation.Count)
            {
                do
                {
                    if (this.betResultInformation.betResponseInformation[i].betResultFlag == false)
                    {
                        if (flag == false)
                        {
                            this.errorInformation.errorMessage +=  this.betResultInformation.betResponseInformation[i].errorMessage;
                            flag = true;
                        }
                        else
                        {
                            this.errorInformation.errorMessage += "<br>----------<br>";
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
            if (flag == true)
            {
                errorScreen = new ErrorScreen(this.errorInformation);
                errorScreen.initialDisplay(true);
            }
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

        public int displayBetFinishScreenWin5()
        {
            int i = 0;
            bool flag = false;
            if (i < this.betResultInformation.betResponseInformation.Count)
            {
                do
                {
                    if (this.betResultInformation.betResponseInformation[i].betResultFlag == false)
                    {
                        if (flag == false)
                        {
                            this.errorInformation.errorMessage += this.betResultInformation.betResponseInformation[i].errorMessage;
                            flag = true;
                        }
                        else
                        {
                            this.errorInformation.errorMessage += "<br>----------<br>";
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
            if (flag == true)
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
    }
}
