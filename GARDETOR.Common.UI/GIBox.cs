/*
 * Static helpers that show a modal MessageForm with a chosen criticity, button set, caption and
 * message, and return the dialog result when the caller needs it. Most captions come from
 * NomApplication, which reads the application name once from an "appName" resource embedded in the
 * entry assembly and falls back to a fixed default name. Each dialog is created, shown with
 * ShowDialog and disposed inside a using block, so every call blocks until the user closes it.
 */
using GARDETOR.Common.UI.Controls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using static GARDETOR.Common.UI.MessageForm;

namespace GARDETOR.Common.UI
{
    public partial class GIBox
    {
        /// <summary>
        /// Set on the first read of NomApplication that finds an entry assembly; once set, the
        /// resource is never read again, even if it held no name.
        /// </summary>
        private static System.Reflection.Assembly _entryAssembly = null;
        private static string _nomApplication = string.Empty;

        public static string NomApplication
        {
            get
            {
                // GetEntryAssembly can be null, for example when the code is started from
                // unmanaged code; then nothing is cached and every read returns the default name.
                if (_entryAssembly == null && System.Reflection.Assembly.GetEntryAssembly() != null)
                {
                    _entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
                    if (_entryAssembly.GetManifestResourceStream("appName") != null)
                    {
                        System.IO.Stream stream = _entryAssembly.GetManifestResourceStream("appName");
                        byte[] streamContent = new byte[stream.Length];
                        stream.Position = 0;
                        stream.Read(streamContent, 0, (int)stream.Length);
                        // The resource bytes are decoded with the system default encoding and
                        // trimmed; a resource holding only whitespace leaves the name empty, which
                        // selects the default below.
                        _nomApplication = System.Text.Encoding.Default.GetString(streamContent).Trim();
                    }

                }

                if (_nomApplication == string.Empty)
                {
                    return "Odéale";
                }
                else
                {
                    return _nomApplication;
                }
            }
        }
        #region ===============================================  FONCTIONS  ==============================================

        public static void Error(string Text)
        {
            using (MessageForm frm = new MessageForm { Criticity = eCriticity.Error, Caption = NomApplication, TypeButtons = eTypeButtons.Ok, Message = Text })
            {
                frm.ShowDialog();
            }
        }

        public static void Info(string Text)
        {
            using (MessageForm frm = new MessageForm { Criticity = eCriticity.Information, Caption = NomApplication, TypeButtons = eTypeButtons.Ok, Message = Text })
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Same as Info, but the caption is the given title instead of the application name.
        /// </summary>
        public static void Info(string Titre, string Text)
        {
            using (MessageForm frm = new MessageForm { Criticity = eCriticity.Information, Caption = Titre, TypeButtons = eTypeButtons.Ok, Message = Text })
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Shows a taller form, height 220, with the Ok2 button set.
        /// </summary>
        public static void Info2(string Text)
        {
            using (MessageForm frm = new MessageForm
            {
                Height = 220,
                Criticity = eCriticity.Information,
                Caption = NomApplication,
                TypeButtons = eTypeButtons.Ok2,
                Message = Text
            })
            {
                frm.ShowDialog();
            }
        }



        /// <summary>
        /// Warning-criticity counterpart of Info, with only an Ok button.
        /// </summary>
        public static void Warning_Ok(string Text)
        {
            using (MessageForm frm = new MessageForm { Criticity = eCriticity.Warning, Caption = NomApplication, TypeButtons = eTypeButtons.Ok, Message = Text })
            {
                frm.ShowDialog();
            }
        }

        public static DialogResult Question_OKCancel(string Text)
        {
            // Cancel is only the starting value and is replaced by whatever ShowDialog returns.
            DialogResult result = DialogResult.Cancel;
            using (MessageForm frm = new MessageForm { Criticity = eCriticity.Question, Caption = NomApplication, TypeButtons = eTypeButtons.OkCancel, Message = Text })
            {
                result = frm.ShowDialog();
            }
            return result;
        }


        public static DialogResult Question_YesNoCancel(string Text)
        {
            DialogResult result = DialogResult.Cancel;
            using (MessageForm frm = new MessageForm()
            {
                Criticity = eCriticity.Question,
                Caption = GIBox.NomApplication,
                TypeButtons = eTypeButtons.YesNoCancel,
                Message = Text
            })
            {


                result = frm.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Uses the RDVSerieCancel button set; what each result means depends on how MessageForm
        /// maps those buttons.
        /// </summary>
        public static DialogResult Question_YesNoCancelRecurrence(string Text)
        {
            DialogResult result = DialogResult.Cancel;
            using (MessageForm frm = new MessageForm()
            {
                Criticity = eCriticity.Question,
                Caption = GIBox.NomApplication,
                TypeButtons = eTypeButtons.RDVSerieCancel,
                Message = Text
            })
            {


                result = frm.ShowDialog();
            }

            return result;
        }

        public static DialogResult Question_YesNo(string Text)
        {
            DialogResult result = DialogResult.Cancel;
            using (MessageForm frm = new MessageForm { Criticity = eCriticity.Question, Caption = NomApplication, TypeButtons = eTypeButtons.YesNo, Message = Text })
            {
                result = frm.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// Passes owner to ShowDialog so the message is modal to that window instead of the active
        /// one.
        /// </summary>
        public static DialogResult Question_YesNo(string Text, IWin32Window owner)
        {
            DialogResult result = DialogResult.Cancel;
            using (MessageForm frm = new MessageForm { Criticity = eCriticity.Question, Caption = NomApplication, TypeButtons = eTypeButtons.YesNo, Message = Text })
            {
                result = frm.ShowDialog(owner);
            }
            return result;
        }

        /// <summary>
        /// counter defaults to 5 and is handed to MessageForm's Counter; what it controls is
        /// decided inside MessageForm.
        /// </summary>
        public static DialogResult Validation_OKCancel(string Message, int counter = 5)
        {
            DialogResult result = DialogResult.Cancel;
            using (MessageForm frm = new MessageForm
            {
                Criticity = eCriticity.Question,
                Caption = NomApplication,
                TypeButtons = eTypeButtons.OkCancel,
                Message = Message,
                Counter = counter
            })
            {

                result = frm.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Shows a question-styled form with only an Ok button and a fixed Counter of 5.
        /// </summary>
        public static DialogResult Validation_OK(string Message)
        {
            DialogResult result = DialogResult.Cancel;
            using (MessageForm frm = new MessageForm
            {
                Criticity = eCriticity.Question,
                Caption = NomApplication,
                TypeButtons = eTypeButtons.Ok,
                Message = Message,
                Counter = 5
            })
            {
                result = frm.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Warning form whose buttons the caller picks, YesNoCancel by default; the button clicked
        /// comes back as the DialogResult.
        /// </summary>
        public static DialogResult Warning_Customize(string Text, MessageForm.eTypeButtons TypeButton = eTypeButtons.YesNoCancel)
        {
            DialogResult result = DialogResult.Cancel;
            using (MessageForm frm = new MessageForm { Criticity = eCriticity.Warning, Caption = NomApplication, TypeButtons = TypeButton, Message = Text })
            {
                result = frm.ShowDialog();
            }
            return result;
        }

        #endregion
    }
}
