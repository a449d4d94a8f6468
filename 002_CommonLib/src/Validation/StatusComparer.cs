/*
 * Orders two status strings by their ExamStatusSequence rank; both must be known status names, or
 * the lookup throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CommonLib.Validation
{
    public class StatusComparer : IComparer
    {
        public int Compare(Object x, Object y)
        {
            return ExamStatusSequence.GetStatusSequence((string)x).CompareTo(ExamStatusSequence.GetStatusSequence((string)y));
        }
    }
}
