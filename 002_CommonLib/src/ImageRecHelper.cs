/*
 * Plain data holders for one image recognition result: start and end times, overall confidence,
 * version, extracted text, raw response, and attribute-value pairs that each carry their own
 * confidence.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace CommonLib
{
    public class ImageRecResults
    {
        public DateTimeOffset mStartDT;
        public DateTimeOffset mEndDT;
        public decimal mConfidence;

        public string mVersion = "";

        public string fullText = "";

        public string mRawResponse = "";

        public List<MetaData> mMetaData = new List<MetaData>();
    }

    public class MetaData
    {
         public string mAttribute;

        public string mValue;

        public decimal mConfidence;

    }

}
