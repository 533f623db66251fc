/*
 * Gives access to a loaded custom template ad. Assets are read by name as text or raw image bytes,
 * and clicks and impressions are reported back.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This provides the client for custom native ad template.
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
