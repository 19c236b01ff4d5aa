/*
 * Sends e-mail through System.Net.Mail in two steps: GetSmtpClient builds a configured SmtpClient,
 * and SendMessage uses it to build a MailMessage and send it with a bounded number of retries.
 * Both public methods do nothing while Global.Core.AuthorizationManagerDefault is not initialized.
 * Neither lets an exception reach the caller: failures go to BasicFrame.EH.HandleException, and
 * the caller receives null or false. MailRecipient pairs an address with a MailRecipientType,
 * which decides whether the address goes to To, CC or Bcc.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;

namespace GARDETOR.Common.Networking
{
    using GARDETOR.Common.Core;

    /// <summary>
    /// Ermöglicht das Versenden von Mails.
    /// </summary>
    public class MailGI : IBasic
    {
        #region Fields (1)

        private IBasicFrame _basicFrame;

        #endregion Fields

        #region Properties (1)

        /// <summary>
        /// Die Klasse BasicFrame.
        /// </summary>
        /// <value>The basic frame.</value>
        public IBasicFrame BasicFrame
        {
            get
            {
                // The frame is created on first access from Global.Core.BasicFrameFactory, so
                // BasicFrame is never null for the error handling in the methods below.
                if (_basicFrame == null)
                {
                    _basicFrame = Global.Core.BasicFrameFactory.Create();
                }

                return _basicFrame;
            }
            set
            {
                // The setter does not replace the field: it first gets the existing or newly
                // created frame, then passes the incoming value to UpdateClass on it.
                BasicFrame.UpdateClass(value);
            }
        }

        #endregion Properties

        #region Constructors (2)

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MailGI"/> Klasse.
        /// </summary>
        public MailGI()
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="MailGI"/> Klasse.
        /// </summary>
        /// <param name="basicFrame">Die Klasse <see cref="IBasicFrame"/>.</param>
        public MailGI(IBasicFrame basicFrame)
        {
            // Works through the getter, so a frame is created first and then updated from the
            // passed instance, the same way the property setter does it.
            BasicFrame.UpdateClass(basicFrame);
        }

        #endregion Constructors

        #region Methods (2)

        // Public Methods (2)

        /// <summary>
        /// Gibt einem konfigurierten SmtpClient zurück.
        /// </summary>
        /// <param name="host">Der Server, der für das Weiterleiten der Mail verwendet werden soll.</param>
        /// <param name="port">Der Port, der für das Weiterleiten der Mail verwendet werden soll.</param>
        /// <param name="credential">Die mit dem Server zu verwendenden Anmeldedaten.</param>
        /// <returns>Gibt den konfigurierte SmtpClient zurück.</returns>
        public SmtpClient GetSmtpClient(string host, int port, NetworkCredential credential)
        {
            // Returns null without logging anything, which callers cannot tell apart from a
            // failure inside the try block.
            if (!Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return null;
            }

            try
            {
                // Rejects a null host, an empty host and a host of only whitespace.
                if (host == null || host.Trim() == "")
                {
                    throw new Exception("Es wurde kein Server angegeben.");
                }

                // Only rejects zero and negative ports; this method sets no upper limit.
                if (port < 1)
                {
                    throw new Exception("Es wurde kein gültiger Port übergeben.");
                }

                SmtpClient smtpClient = new SmtpClient();
                smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtpClient.EnableSsl = false;
                smtpClient.Host = host;
                smtpClient.Port = port;
                // SmtpClient.Timeout is in milliseconds, so a synchronous send waits up to 100
                // seconds.
                smtpClient.Timeout = 100000;

                // With no credential, the client uses the default credentials of the current
                // process; otherwise the given credential replaces them.
                if (credential == null)
                {
                    smtpClient.UseDefaultCredentials = true;
                }
                else
                {
                    smtpClient.UseDefaultCredentials = false;
                    smtpClient.Credentials = credential;
                }

                return smtpClient;
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return null;
            }
        }
        /// <summary>
        /// Sendet eine Nachricht.
        /// </summary>
        /// <param name="smtpClient">Der zum Senden zu verwendende SmtpClient.</param>
        /// <param name="addresser">Die Absenderadresse.</param>
        /// <param name="recipients">Die Empfängeradressen.</param>
        /// <param name="attachements">Die Anhänge.</param>
        /// <param name="messageSubject">Die Nachrichtenbetreff.</param>
        /// <param name="messageBody">Der Nachrichtentext.</param>
        /// <param name="isHtml">Gibt an, ob es sich um eine HTML-Mail handelt.</param>
        /// <param name="retryCount">Die maximale Anzahl der Wiederholungen.</param>
        /// <returns>Gibt an, ob der Vorgang erfolgreich war.</returns>
        public bool SendMessage(SmtpClient smtpClient, MailAddress addresser, List<MailRecipient> recipients, List<Attachment> attachements, string messageSubject, string messageBody, bool isHtml, int retryCount)
        {
            if (!Global.Core.AuthorizationManagerDefault.Initialized)
            {
                return false;
            }

            try
            {
                // Each check throws, so the catch at the end logs it and the method returns false,
                // and no send is tried.
                if (smtpClient == null)
                {
                    throw new Exception("Der SmtpClient darf nicht null sein.");
                }

                if (addresser == null)
                {
                    throw new Exception("Es wurde keine Absendeadresse angegeben.");
                }

                if (recipients == null || recipients.Count == 0)
                {
                    throw new Exception("Es wurde keine Empfängeradresse angegeben.");
                }

                if (messageSubject == null || messageSubject.Trim() == "")
                {
                    throw new Exception("Der Betreff darf nicht leer sein.");
                }

                if (messageBody == null || messageBody.Trim() == "")
                {
                    throw new Exception("Die Nachricht darf nicht leer sein.");
                }

                // A retryCount of 0 is allowed and means exactly one attempt.
                if (retryCount < 0)
                {
                    throw new Exception("Die Anzahl der Wiederholungen muss größer oder gleich 0 sein.");
                }

                MailMessage message = new MailMessage();

                if (attachements != null)
                {
                    foreach (Attachment tempAttachment in attachements)
                    {
                        // The Attachment objects are added as they are, so the caller's instances
                        // become part of this message.
                        message.Attachments.Add(tempAttachment);
                    }
                }

                foreach (MailRecipient recipient in recipients)
                {
                    // A recipient whose type matches none of the three cases is skipped without
                    // any error.
                    switch (recipient.recipientType)
                    {
                        case MailRecipientType.To:
                            message.To.Add(recipient.address);
                            break;
                        case MailRecipientType.CC:
                            message.CC.Add(recipient.address);
                            break;
                        case MailRecipientType.BCC:
                            message.Bcc.Add(recipient.address);
                            break;
                        default:
                            break;
                    }
                }

                message.Body = messageBody;
                message.BodyEncoding = Encoding.UTF8;
                message.DeliveryNotificationOptions = DeliveryNotificationOptions.None;
                message.From = addresser;
                message.IsBodyHtml = isHtml;
                message.Priority = MailPriority.Normal;
                // The sender address is used for From, Reply-To and Sender alike.
                message.ReplyToList.Add(addresser);
                message.Sender = addresser;
                message.Subject = messageSubject;
                message.SubjectEncoding = Encoding.UTF8;

                bool doLastSend = true;

                // Runs retryCount + 1 times. For example, retryCount = 2 gives iterations 0, 1 and
                // 2, so there are at most three attempts.
                for (int i = 0; i < retryCount + 1; i++)
                {
                    try
                    {
                        // A send happens at iteration 0 and otherwise only after a failed one.
                        // Once a send works, doLastSend stays true and the remaining iterations do
                        // nothing.
                        if (i == 0 || !doLastSend)
                        {
                            smtpClient.Send(message);
                            doLastSend = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only SMTP errors are retried. Any other exception is thrown again at
                        // once and ends the method through the outer catch.
                        if (ex is SmtpException || ex is SmtpFailedRecipientsException)
                        {
                            // On the last allowed attempt the error is thrown again, so the outer
                            // catch logs it and the method returns false.
                            if (i == retryCount)
                            {
                                throw ex;
                            }
                            else
                            {
                                // Only the plural or singular wording of the warning changes. With
                                // retryCount = 2, a failure at i = 0 reports 2 more attempts and a
                                // failure at i = 1 reports 1.
                                if (retryCount - i > 1)
                                {
                                    BasicFrame.EH.HandleWarning("Versenden der Mail fehlgeschlagen (noch " + (retryCount - i).ToString() + " weitere Versuche).\n");
                                }
                                else
                                {
                                    BasicFrame.EH.HandleWarning("Versenden der Mail fehlgeschlagen (noch " + (retryCount - i).ToString() + " weiterer Versuch).\n");
                                }

                                // Waits one second on the calling thread before the next iteration
                                // tries again.
                                System.Threading.Thread.Sleep(1000);
                                // Marks the failure so that the next iteration sends again.
                                doLastSend = false;
                            }
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                }

                // Reached only after a successful send, because a failed last attempt and every
                // non-SMTP error leave the loop by throwing.
                return true;
            }
            catch (Exception ex)
            {
                BasicFrame.EH.HandleException(ex);
                return false;
            }
        }

        #endregion Methods

        #region Nested Classes (2)

        /// <summary>
        /// Bezeichnet einen Empfänger.
        /// </summary>
        public struct MailRecipient
        {
            /// <summary>
            /// Die Empfängeradresse.
            /// </summary>
            public MailAddress address;

            /// <summary>
            /// Der Empfängertyp.
            /// </summary>
            public MailRecipientType recipientType;

            /// <summary>
            /// Initialisiert eine neue Instanz der <see cref="MailRecipient"/> Struktur.
            /// </summary>
            /// <param name="mailAddress">Die Empfängeradresse.</param>
            /// <param name="mailRecipientType">Der Empfängertyp.</param>
            public MailRecipient(MailAddress mailAddress, MailRecipientType mailRecipientType)
            {
                // The constructor only copies both values; it checks neither for null or validity,
                // and SendMessage does not check them either.
                address = mailAddress;
                recipientType = mailRecipientType;
            }
        }

        /// <summary>
        /// Enthält die alle grundlegenden Typen der Mail-Empfänger.
        /// </summary>
        public enum MailRecipientType
        {
            /// <summary>
            /// Empfängertyp für Haupt-Empfänger.
            /// </summary>
            To,
            /// <summary>
            /// Empfängertyp für Cc.
            /// </summary>
            CC,
            /// <summary>
            /// Empfängertyp für Bcc.
            /// </summary>
            BCC
        }
        #endregion Nested Classes
    }
}
