/*
 * Throws and catches a BaseException with an error number, message, context and cause, and
 * prints its code, message and context; the Logger's line shows first.
 */
namespace CommonExceptions.Example
{
    using System;

    class Program
    {
        static void Main()
        {
            try
            {
                throw new BaseException(42, "Could not save the report", "report.xml", new InvalidOperationException("disk full"));
            }
            catch (BaseException e)
            {
                Console.WriteLine("ErrorCode: 0x" + e.ErrorCode.ToString("X8"));
                Console.WriteLine("Message: " + e.Message);
                Console.WriteLine("ContextData: " + e.ContextData);
            }
        }
    }
}
