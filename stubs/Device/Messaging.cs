// Stand-in for the phone's mail composer (Plugin.Messaging), which is not served here: only the
// members the app calls. SendEmail prints the composed mail, as the phone's composer would show it
// before the user sends it.
using System;

namespace Plugin.Messaging
{
    public interface IEmailTask
    {
        bool CanSendEmail { get; }

        void SendEmail(string to, string subject, string message);
    }

    public static class CrossMessaging
    {
        public static Mensajeria Current { get; } = new Mensajeria();
    }

    public class Mensajeria
    {
        public IEmailTask EmailMessenger { get; } = new Correo();
    }

    class Correo : IEmailTask
    {
        public bool CanSendEmail
        {
            get { return true; }
        }

        public void SendEmail(string to, string subject, string message)
        {
            Console.WriteLine("[correo] Para: " + to);
            Console.WriteLine("[correo] Asunto: " + subject);
            Console.WriteLine("[correo] " + message.Replace("\n", "\n[correo] "));
        }
    }
}
