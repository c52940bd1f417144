/*
 * Builds a base exception whose HResult packs a short error number into a value with the sign
 * (failure) bit set, and which can carry extra context text. The message-only constructor and both
 * constructors taking an inner exception write the message, plus any cause, to the Logger
 * singleton at INFO level when the exception is created. The error-number-only and
 * context-without-inner constructors do not log. ErrorCode reads and writes HResult directly, so
 * setting it replaces the packed value.
 */
namespace CommonExceptions
{
    using System;
    using System.Runtime.Serialization;
    
    using Logging;

    public class BaseException : ApplicationException
    {

        /// <summary>
        /// Stays null unless a context constructor or ContextData sets it.
        /// </summary>
        string context = null;

        public BaseException(short errorNo) : base()
        {
            HResult = MakeHResult(errorNo);                        
        }

        public BaseException(short errorNo, string message) : base(message)
        {
            HResult = MakeHResult(errorNo);            
            Logger.Instance().LogMessage(LogLevel.INFO, message);
        }

        public BaseException(short errorNo, string message,Exception inner) : base(message + Environment.NewLine + "DetailErrorMessage" + inner.Message, inner)
        {
            HResult = MakeHResult(errorNo);
            Logger.Instance().LogMessage(LogLevel.INFO,message,inner);
        }

        public BaseException(short errorNo, string message, string context) : base(message)
        {
            HResult = MakeHResult(errorNo);
            this.context = context;
        }

        public BaseException(short errorNo, string message, string context, Exception inner) : base(message + Environment.NewLine + "DetailErrorMessage" + inner.Message, inner)
        {
            HResult = MakeHResult(errorNo);
            Logger.Instance().LogMessage(LogLevel.INFO, message, inner);
            this.context = context;
        }

        /// <summary>
        /// This constructor does not read context from info, so ContextData starts as null.
        /// </summary>
        public BaseException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public int ErrorCode { 
            
            set
            {
                HResult = value;
            }
            
            get {

                return HResult;
            }        
        }

        public string ContextData
        {
            set
            {
                context = value;
            }

            get
            {
                return context;
            }
        }

        /// <summary>
        /// Sets only the sign bit and adds errorNo, so 5 gives 0x80000005; a negative errorNo wraps
        /// in the default unchecked context, so -1 gives Int32.MaxValue.
        /// </summary>
        protected int MakeHResult(short errorNo)
        {
            return Int32.MinValue + errorNo;
        }
    }
}
