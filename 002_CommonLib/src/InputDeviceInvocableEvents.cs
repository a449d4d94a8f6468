/*
 * Turns configuration strings into input-device handlers and event method names into readable
 * labels. AssignButtonEvents resolves a name by reflection to a public method, trying
 * DictationEvents first and then ApplicationEvents. TranslateEventToFormatedString strips a
 * Send…Event or …Pressed wrapper and splits the rest at capital letters.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CommonLib
{
    public class InputDeviceInvocableEvents
    {
        public static string TranslateEventToFormatedString(string aEventString)
        {
            // parses the strings into a more human readble format
            Dictionary<string, string> lStringDictionary = new Dictionary<string, string>();
            if (lStringDictionary.ContainsKey(aEventString))
                return lStringDictionary[aEventString];


            string lFormatedString = "";
            string lSplitString = "";
            // Send and Event can't overlap, so a match is at least nine characters and the
            // substring length is never negative. For example, SendNextFieldEvent (18 characters)
            // keeps 9 characters from index 4, NextField, which the loop turns into "Next field".
            if (aEventString.StartsWith("Send") && aEventString.EndsWith("Event"))
            {
                lSplitString = aEventString.Substring(4, aEventString.Length - 9);

            }
            else if (aEventString.EndsWith("Pressed"))
            {
                lSplitString = aEventString.Substring(0, aEventString.Length - 7);
            }
            else
            {
                lSplitString = aEventString;
            }
            for (int i = 0; i < lSplitString.Length; i++)
            {
                if (i == 0)
                {
                    lFormatedString += Char.ToUpper(lSplitString[i]);
                }
                else if (Char.IsUpper(lSplitString[i]))
                {
                    lFormatedString += " " + Char.ToLower(lSplitString[i]);
                }
                else
                {
                    lFormatedString += lSplitString[i];
                }
            }
            return lFormatedString;
        }


        public static InputDeviceInvocableEventHandler AssignButtonEvents(string aConfigValue)
        {
            MethodInfo lEventFunction;
            // GetMethod(string) matches public method names exactly and case-sensitively; a null
            // aConfigValue throws ArgumentNullException.
            lEventFunction = typeof(DictationEvents).GetMethod(aConfigValue);
            if (lEventFunction == null)
            {
                lEventFunction = typeof(ApplicationEvents).GetMethod(aConfigValue);
            }
            // Unknown names fall back to DictationEvents.SendNothingEvent instead of failing, so a
            // misspelt configuration value binds the button to the Nothing event.
            if (lEventFunction == null)
            {
                lEventFunction = typeof(DictationEvents).GetMethod("SendNothingEvent");
                return (InputDeviceInvocableEventHandler)Delegate.CreateDelegate(typeof(InputDeviceInvocableEventHandler), lEventFunction);
            }

            return (InputDeviceInvocableEventHandler)Delegate.CreateDelegate(typeof(InputDeviceInvocableEventHandler), lEventFunction);
        }
    }
}
