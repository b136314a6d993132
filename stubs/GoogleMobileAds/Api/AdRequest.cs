// Stand-in for the Google Mobile Ads plug-in (not the plug-in): a request holds what its Builder
// was given; no network reads it.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public readonly List<string> TestDevices = new List<string>();
        public readonly List<string> Keywords = new List<string>();
        public readonly Dictionary<string, string> Extras = new Dictionary<string, string>();
        public Gender? Gender;
        public DateTime? Birthday;
        public bool? TagForChildDirectedTreatment;

        public class Builder
        {
            private AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.TestDevices.Add(deviceId);
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                request.Keywords.Add(keyword);
                return this;
            }

            public Builder SetGender(Gender gender)
            {
                request.Gender = gender;
                return this;
            }

            public Builder SetBirthday(DateTime birthday)
            {
                request.Birthday = birthday;
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                request.TagForChildDirectedTreatment = tagForChildDirectedTreatment;
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                request.Extras[key] = value;
                return this;
            }

            /// <summary>
            /// Build returns the same request object every time it is called, so calls made after
            /// Build still change it. The plug-in's Build makes a new request.
            /// </summary>
            public AdRequest Build()
            {
                return request;
            }
        }
    }
}
