/*
 * Shows an error message in a fixed-size dialog with no control box. It first loads a blank page
 * into an embedded browser, and once that page finishes loading it writes the message into it as
 * HTML inside a scrolling div. Callers build it with an ErrorInformation and then call
 * initialDisplay, which either blocks as a modal dialog or shows the window and pumps messages
 * until the browser is interactive. The OK button, or Return pressed inside the browser, closes
 * it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using System.Net.Http;
using System.Runtime.Serialization.Json;

using System.Runtime.ExceptionServices;
using System.ComponentModel.Design;
using System.Security.Permissions;

namespace BriviLin
{
    public partial class ErrorScreen : Form
    {
        /// <summary>
        /// Its errorMessage is read only when the browser finishes loading the blank page, not in
        /// the constructor, so the text shown is whatever it holds at that moment.
        /// </summary>
        private ErrorInformation errorInformation;
        private bool modelessWindowFlag ;

        #region "Windows フォーム デザイナで生成されたコード".

        private Button okButton;
        private WebBrowser errorMessage;
        private System.ComponentModel.Container components;

        //注意: 以下のプロシージャは Windows Form デザイナで必要です。
        //        Windows Form デザイナを使用して変更できます。   　
        //        コード エディタでは、変更しないでください。 
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            okButton = new Button();
            errorMessage = new WebBrowser();
            SuspendLayout();
            //
            //OK_Button
            //
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(178, 291);
            okButton.Name = "okButton";
            okButton.Size = new Size(132, 30);
            okButton.TabIndex = 0;
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(okButton_Click);
            //
            //errorMessage
            //
            errorMessage.Location = new Point(43, 29);
            errorMessage.MinimumSize = new Size(20, 20);
            errorMessage.Name = "errorMessage";
            errorMessage.ScrollBarsEnabled = false;
            errorMessage.Size = new Size(401, 246);
            errorMessage.TabIndex = 1;
            errorMessage.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(errorMessage_DocumentCompleted);
            errorMessage.PreviewKeyDown += new PreviewKeyDownEventHandler(errorMessage_PreviewKeyDown);
            //
            //ErrorScreen
            //
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(488, 328);
            ControlBox = false;
            Controls.Add(errorMessage);
            Controls.Add(okButton);
            Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Pixel, Convert.ToByte(128));
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ErrorScreen";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "エラー";
            Load += new EventHandler(ErrorScreen_Load);
            Shown += new EventHandler(ErrorScreen_Shown);
            ResumeLayout(false);
        }

        #endregion

        public ErrorScreen(ErrorInformation errorInformation)
        {

            //この呼び出しは Windows フォーム デザイナで必要です。
            //InitializeComponent()呼び出しを初期化の次の行に追加してください

            try
            {
                // If building the controls throws, the form's resources are released and the same
                // exception is rethrown, so no half-built form survives.
                InitializeComponent();

                this.errorInformation = errorInformation;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void ErrorScreen_Load(object sender, System.EventArgs e)
        {
            // Loading a blank page is what raises DocumentCompleted, and the message is written
            // there because Document can be used only after a page has loaded.
            errorMessage.Navigate("about:blank");
        }

        private void errorMessage_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {

            // The message goes in as raw HTML, so the <br> tags that callers put in messages
            // render as line breaks. The div's fixed 220px height with overflow-y auto supplies a
            // scrollbar for long text, because the control's own scrollbars are turned off.
            string htmlErrorMessage = Const.ERROR_MSG_STR + errorInformation.errorMessage + Const.ERROR_MSG_END;


            // OpenNew(true) replaces the blank page with a fresh document before the markup is
            // written, so only the message page remains.
            errorMessage.Document.OpenNew(true);
            errorMessage.Document.Write(htmlErrorMessage);

        }
        private void errorMessage_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Return typed while the browser has focus closes the dialog with OK, which is the
            // same result the OK button gives through its DialogResult.
            if (e.KeyCode == Keys.Return)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        public void initialDisplay(bool modelessWindowFlag)
        {
            // false blocks the caller until the dialog closes; true returns once the window is up.
            if (modelessWindowFlag == false)
            {
                ShowDialog();
                Dispose();
            }
            else
            {
                Show();

                // Show returns at once, so DoEvents keeps processing window messages until the
                // browser reports Interactive. The caller therefore resumes only after the message
                // has been written and can be seen.
                if (errorMessage.ReadyState != WebBrowserReadyState.Interactive)
                {

                    do
                    {
                        System.Windows.Forms.Application.DoEvents();
                    } while (errorMessage.ReadyState != WebBrowserReadyState.Interactive);

                }
            }




        }

        private void ErrorScreen_Shown(object sender, System.EventArgs e)
        {
            okButton.Focus();
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }


        // Windows フォーム デザイナーとの互換性を動作させます
        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Designer components are disposed first. The base disposal sits in finally, so it
                // still runs if disposing a component throws.
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                }
                finally
                {
                    base.Dispose(true);
                }

            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
