/*
 * Hosts a WebView2 browser that fills its parent, opens the given address (or a fixed default when
 * it is null) and manages cookies in the browser's profile. Initialization starts from the
 * constructor without being awaited. If it throws, a flag is set and the next Enter event retries
 * it. Cookies added through either add method are recorded as (url, name) pairs so that Dispose
 * can delete them from the profile before the control is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace GARDETOR.Common.UI.Controls
{
    public class ChromeControl : WebView2
    {
        /// <summary>
        /// Set when initialization throws; the Enter handler clears it and starts one new attempt.
        /// </summary>
        private bool _ErrorInitilialisation = false;

        private List<Tuple<string, string>> nomsCookies;

        private string _Adresse;

        public ChromeControl(string adresse)
            : base()
        {
            _Adresse = adresse;

            // Runs before nomsCookies exists, so an override must not call the cookie methods.
            InitialiserControl();

            nomsCookies = new List<Tuple<string, string>>();

            // Not awaited, so CoreWebView2 can still be null after the constructor returns; later
            // members reach it through ?. for that reason.
            InitilialiserAsync(adresse);

            Enter += ChromeControl_Enter;
        }

        private void ChromeControl_Enter(object sender, EventArgs e)
        {
            if (_ErrorInitilialisation)
            {
                _ErrorInitilialisation = false;

                InitilialiserAsync(_Adresse);
            }
        }

        private async void InitilialiserAsync(string adresse)
        {
            try
            {
                var env = await CoreWebView2Environment.CreateAsync(null, System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "Garvarex.net"));

                await base.EnsureCoreWebView2Async(env);

                this.Source = adresse != null ?
                    new Uri(adresse, UriKind.Absolute) :
                    new Uri("https://www.google.fr", UriKind.Absolute);
            }
            catch (Exception)
            {
                // Any failure, including a malformed address, is swallowed and only flagged for a
                // retry.
                _ErrorInitilialisation = true;
            }
        }

        public void ChangerAdresse(string adresse)
        {
            CoreWebView2?.Navigate(adresse);
        }

        public string Adresse { get => CoreWebView2?.Source; }

        protected virtual void InitialiserControl()
        {
            this.Dock = DockStyle.Fill;
        }

        public async Task AjouterCookieAsync(string url, Cookie cookie)
        {
            //Assurer l’existence de la source
            await base.EnsureCoreWebView2Async();

            nomsCookies.Add(new Tuple<string, string>(url, cookie.Name));

            //transformer le cookie en cookie webView
            var cookieWebView2 = CoreWebView2?.CookieManager.CreateCookieWithSystemNetCookie(cookie);

            //Ajouter le cookie
            CoreWebView2?.CookieManager.AddOrUpdateCookie(cookieWebView2);
        }

        public void AjouterCookie(string url, string nom, string valeur)
        {
            nomsCookies.Add(new Tuple<string, string>(url, nom));

            // valeur is read like a Set-Cookie string, where the first ';' segment is the value
            // and later segments are matched by substring. For example, "abc; path=/; secure"
            // gives value "abc", path "/", secure true and no expiry.
            var listTmp = valeur.Split(';');

            var valeurCookie = listTmp.ElementAt(0);

            var path = listTmp.FirstOrDefault(f => f.Contains("path"))?.Trim().Replace("path=", "");

            var secure = listTmp.Any(f => f.Contains("secure"));
            var expired = listTmp.FirstOrDefault(f => f.Contains("expires"))?.Trim().Replace("expires=", "");

            // DateTime.Parse throws on an expires text it cannot read; without an expires
            // attribute, Expires falls back to DateTime.MinValue.
            DateTime? expires = !string.IsNullOrWhiteSpace(expired) ? (DateTime?)DateTime.Parse(expired) : null;

            //Créer le cookie à partir des paramètres
            var cookieDotNet = new Cookie
            {
                Name = nom,
                Path = path,
                Value = valeurCookie,
                Secure = secure,
                Expired = expires.HasValue,
                Expires = expires != null ? expires.GetValueOrDefault() : DateTime.MinValue,
                Domain = url
            };

            //transformer le cookie en cookie webView
            var cookieWebView2 = CoreWebView2?.CookieManager.CreateCookieWithSystemNetCookie(cookieDotNet);

            //Ajouter le cookie
            CoreWebView2?.CookieManager.AddOrUpdateCookie(cookieWebView2);
        }

        public void SupprimerCookie(string url, string nom)
        {
            // Tuple equality compares the items, so this removes the first matching pair; an
            // unrecorded pair is left alone.
            nomsCookies.Remove(new Tuple<string, string>(url, nom));

            CoreWebView2?.CookieManager.DeleteCookies(nom, url);
        }

        protected override void Dispose(bool disposing)
        {
            if (nomsCookies != null)
            {
                // Copied because SupprimerCookie removes entries from nomsCookies while the list
                // is being walked.
                var tmp = new List<Tuple<string, string>>(nomsCookies);

                tmp.ForEach(nC => SupprimerCookie(nC.Item1, nC.Item2));
            }

            base.Dispose(disposing);
        }
    }
}
