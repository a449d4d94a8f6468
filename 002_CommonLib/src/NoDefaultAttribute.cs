/*
 * Declares an empty marker attribute that can be placed only on properties.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace CommonLib {
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class NoDefaultAttribute : Attribute {

    }
}
