/*
 * Talks to an update server over HTTP in two stages. The first request reads the latest game
 * version and a flag that sets which rewarded ad network ScreenManager tries first. Once that
 * reply parses, a second request fetches a list of ads. One ad is picked at random: its image is
 * downloaded into a Texture2D and its click address is kept for ClickURL. Requests run
 * asynchronously and their network and parsing errors are caught and ignored. A newer version
 * opens an update dialog on the UI thread through Activity1._instance.
 */
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Gms.Ads.Reward;
using Android.OS;
using Android.Widget;
using Com.Unity3d.Ads;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.IO;
using System.Net;

namespace Shared
{
    public  class AdRequest
    {
 
        /// <summary>
        /// Both stages reuse this field. That works because the ads request is created only after
        /// the version reply has been read.
        /// </summary>
        private HttpWebRequest request;
        private static string IPaddress = "";
        /// <summary>
        /// Last response read; the finally block of each handler closes it.
        /// </summary>
        private WebResponse response;
        private string clickURL = "";
        int adProviderCount;
        private string web_url = "http://updates.example/CheckNewVersionAndroid.aspx";
        bool getIp;
        ScreenManager screenManager;
        /// <summary>
        /// Set as soon as the ads reply callback runs, even if reading that reply then fails.
        /// </summary>
        public static bool IsResponseReceived;
       

        /// <summary>
        /// UserAgent is static, so the value from the most recently built AdRequest is what every
        /// instance returns.
        /// </summary>
        public AdRequest(ScreenManager _screenManager,string _userAgent)
        {
            screenManager = _screenManager;
            
            IsResponseReceived = false;
            adProviderCount = 0;
            UserAgent = _userAgent;
        }
        public string ClickURL
        {
            get
            {
                return clickURL;
            }
        }
        bool UrlAvailable;
        public Texture2D AdImage
        {
            get
            {
                if(adImage!=null)
                return adImage;
                return screenManager.blank;
            }
        }
        private static object uniqueId;

        /// <summary>
        /// The version is asked until a reply sets CheckForVersion, then the ads. One address
        /// serves both: the ads request adds "?ads". TOYBLAST_SERVER_URL replaces web_url.
        /// </summary>
        public void RequestAd()
        {
            string url = Environment.GetEnvironmentVariable("TOYBLAST_SERVER_URL") ?? web_url;
            try
            {
                // Only a parsed version reply sets CheckForVersion, so the first call always asks
                // for the version.
                if (CheckForVersion)
                {
                    request = (HttpWebRequest)WebRequest.Create(url + "?ads");
                    request.BeginGetResponse(AfterRequest, null);
                }
                else
                {
                    request = (HttpWebRequest)WebRequest.Create(url);
                    // This callback runs off the UI thread. It shows the dialog if one is needed,
                    // then starts the ads stage by calling RequestAd again, which now takes the
                    // other branch.
                    request.BeginGetResponse(result =>
                    {
                        AfterRequestVersion(result);
                        if (ScreenManager.isNewVersionAvailable)
                        {
                            NewVersionPopUp();
                        }
                        // A failed or empty version reply leaves this false, so no ads are
                        // requested.
                        if (CheckForVersion)
                        {
                            // The ad's image needs the graphics device, which the game makes after
                            // the first call (from ScreenManager's constructor).
                            System.Threading.SpinWait.SpinUntil(() => screenManager.GraphicsDevice != null);
                            // CheckForVersion is now true, so this call sends exactly one ads
                            // request.
                            RequestAd();
                        }
                    }, null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the whole ads reply as text and hands it to GetImageAndURL; the image download it
        /// starts finishes later in its own callback.
        /// </summary>
        void AfterRequest(IAsyncResult result)
        {
            IsResponseReceived = true;
            try
            {
                response = request.EndGetResponse(result);

                using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                {
                    resultString = streamReader.ReadToEnd();
                    GetImageAndURL(resultString);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (response != null)
                    response.Close();
            }
        }
        public static byte[] GetDeviceUniqueID()
        {
            result = null;
            return result;
        }
        static byte[] result = null;
        string DeviceManufacture;
        string OperatingSystem;
        string DeviceName;
        string Url;
        public static string UserAgent = string.Empty;
        private  static Version TargetedVersion781 = new Version(7, 10, 8858);
        private  static Version TargetedVersion782 = new Version(8, 0, 9903);
        private  static Version TargetedVersion81 = new Version(8, 10, 12397);
        public string GetUserAgentStringCustom()
        {
            return UserAgent;
        }
        private static string resultString;
        private Texture2D adImage;
        /// <summary>
        /// The reply is a '~'-separated list of entries shaped "image#click". For example,
        /// "a.png#x~b.png#y" has two entries; if index 1 is drawn, clickURL becomes "y" and b.png
        /// is downloaded. An entry without '#' throws at selected[1], which the caller's catch
        /// absorbs.
        /// </summary>
        void GetImageAndURL(string resultString)
        {
            if (resultString != null && resultString != "")
            {
                string[] allAds = resultString.Split('~');
                // Next's upper bound is exclusive, so any entry can be drawn and no index runs
                // past the array.
                string[] selected = allAds[MainPage.ran.Next(0, allAds.Length)].Split('#');
                clickURL = selected[1];
                try
                {
                    UrlAvailable = true;
                    System.Net.WebClient webClient = new System.Net.WebClient();
                    webClient.OpenReadCompleted += new OpenReadCompletedEventHandler(OnWebClientOpenReadCompleted);
                    // OpenReadAsync returns at once; the texture is built in
                    // OnWebClientOpenReadCompleted.
                    webClient.OpenReadAsync(new Uri(selected[0]));
                    
                }
                catch (Exception)
                {

                }
            }
        }
        /// <summary>
        /// The texture stays null on failure or cancel, so AdImage falls back to
        /// screenManager.blank.
        /// </summary>
        private void OnWebClientOpenReadCompleted(object sender, OpenReadCompletedEventArgs args)
        {
            try
            {
                if (!args.Cancelled && args.Error == null)
                {
                    using (Stream stream = args.Result)
                    {
                        // Needs a non-null GraphicsDevice, which the wait in RequestAd ensures
                        // before the ads stage begins.
                        adImage = Texture2D.FromStream(screenManager.GraphicsDevice, stream);
                    }
                }
            }
            catch
            {

            }
            finally
            {
                ((System.Net.WebClient)sender).Dispose();
            }
        }

        bool CheckForVersion;
        /// <summary>
        /// The reply is '#'-separated. Field 0 is compared with ScreenManager.GameVersion; field 1
        /// sets the ad order, with 1 meaning Unity first and any other number Google first. For
        /// example, "12#1" with GameVersion 11 flags an update and puts Unity first.
        /// </summary>
        void AfterRequestVersion(IAsyncResult result)
        {
            try
            {
                response = request.EndGetResponse(result);

                using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                {
                    resultString = streamReader.ReadToEnd();

                    if (resultString != null && resultString != "")
                    {
                        string[] replyFields = resultString.Split('#');
                        // A non-numeric field makes Convert throw, which skips the rest and leaves
                        // CheckForVersion false.
                        if (replyFields.Length > 0)
                        {
                            if (Convert.ToInt32(replyFields[0]) > ScreenManager.GameVersion)
                            {
                                ScreenManager.isNewVersionAvailable = true;
                            }
                        }
                        if (replyFields.Length > 1)
                        {
                            if (Convert.ToInt32(replyFields[1]) == 1)
                            {
                                ScreenManager._instance._reward_priority = ScreenManager.RewardPriorityFirst.Unity;
                            }
                            else
                            {
                                ScreenManager._instance._reward_priority = ScreenManager.RewardPriorityFirst.Google;
                            }
                        }
                        // Reached once field 0 parses and field 1, if present, is numeric; a reply
                        // of just "12" still enables the ads stage.
                        CheckForVersion = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (response != null)
                    response.Close();
            }
        }
        /// <summary>
        /// The dialog is built on the calling thread but shown through RunOnUiThread. "Update Now"
        /// opens the store listing for this package through a market: URI, and only if some
        /// activity can handle it. "May be later" restores full screen.
        /// </summary>
        void NewVersionPopUp()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(Activity1._instance);
            alert.SetTitle("Update Available");

            alert.SetPositiveButton("Update Now", (senderAlert, args) =>
            {
                Android.Net.Uri uri = Android.Net.Uri.Parse("market://details?id=" + Activity1._instance.ApplicationContext.PackageName);
                var intent = new Intent(Intent.ActionView, uri);
                if (Activity1._instance.PackageManager.QueryIntentActivities(intent, 0).Count > 0)
                {
                     Activity1._instance.StartActivity(intent);
                }

            });
            alert.SetNegativeButton("May be later", (senderAlert, args) =>
            {
                screenManager.Do_full_screen();
            });
            screenManager._activity.RunOnUiThread(() => {
                 alert.Show();
            });
        }
    }
}
