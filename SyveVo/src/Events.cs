/*
 * Event payload types, each an EventArgs subclass that carries one text Message given to its
 * constructor. All seven share the same shape and differ only in type, so a handler tells the kind
 * of event apart by its type rather than by its fields.
 */
using System;

namespace SyveVo
{
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// The message is stored exactly as passed, with no check, so null or empty text reaches
        /// handlers unchanged.
        /// </summary>
        public ErrorEventArgs(String message)
        {
            this.Message = message;
        }
        /// <summary>
        /// The public setter lets any holder of the instance replace the text after construction.
        /// </summary>
        public String Message { get; set; }
    }

    public class LinkedSystemsEventArgs : EventArgs
    {
        public LinkedSystemsEventArgs(String message)
        {
            this.Message = message;
        }
        public String Message { get; set; }
    }

    public class LinkedBetsEventArgs : EventArgs
    {
        public LinkedBetsEventArgs(String message)
        {
            this.Message = message;
        }
        public String Message { get; set; }
    }
    public class LinkedTabsForStakingEventArgs : EventArgs
    {
        public LinkedTabsForStakingEventArgs(String message)
        {
            this.Message = message;
        }
        public String Message { get; set; }
    }

    public class LoadRacesEventArgs : EventArgs
    {
        public LoadRacesEventArgs(String message)
        {
            this.Message = message;
        }
        public String Message { get; set; }
    }


    public class SaveSettingsEventArgs : EventArgs
    {
        public SaveSettingsEventArgs(String message)
        {
            this.Message = message;
        }
        public String Message { get; set; }
    }

    public class ValidationCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// This constructor stores the message unchecked, just like the others.
        /// </summary>
        public ValidationCompleteEventArgs(String message)
        {
            this.Message = message;
        }
        public String Message { get; set; }
    }
}
