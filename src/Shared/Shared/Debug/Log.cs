/*
 * Keeps a static multicast delegate of log handlers: AddLog appends one, RemoveLog takes one off,
 * and Write passes each message to every registered handler, doing nothing while none is
 * registered.
 */
namespace Shared.Debug
{
    public delegate void LogDelegate(object log);

    public class Log
    {
        public static LogDelegate logDelegate;

        public static void AddLog(LogDelegate logger)
        {
            if(logger == null)
            {
                return;
            }

            if (logDelegate == null)
            {
                logDelegate = logger;
            }
            else
            {
                logDelegate += logger;
            }
        }

        public static void RemoveLog(LogDelegate logger)
        {
            if (logDelegate == null)
            {
                return;
            }

            // Removing the last handler leaves the delegate null, so Write goes back to skipping.
            logDelegate -= logger;
        }

        public static void Write(object message)
        {
            if (logDelegate == null)
            {
                return;
            }

            logDelegate(message);
        }
    }
}
