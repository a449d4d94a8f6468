/*
 * Exception with only a parameterless constructor, so it carries no message.
 */
using System;

namespace CommonLib.Interfaces
{
  public class CancelledException : Exception
    {
        public CancelledException() : base() { }
    }
}
