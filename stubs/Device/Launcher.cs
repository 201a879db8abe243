// Stand-in for the phone's launcher (Xamarin.Essentials.Launcher), whose real package only throws
// on this machine: only the members the app calls. Web addresses open, so they are printed; a
// scheme that no app here handles, such as whatsapp:, cannot be opened.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task<bool> TryOpenAsync(Uri uri)
        {
            bool abre = uri.Scheme == "http" || uri.Scheme == "https";
            if (abre)
            {
                Abre(uri.AbsoluteUri);
            }
            return Task.FromResult(abre);
        }

        public static Task OpenAsync(Uri uri)
        {
            Abre(uri.AbsoluteUri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(string uri)
        {
            Abre(uri);
            return Task.CompletedTask;
        }

        static void Abre(string uri)
        {
            Console.WriteLine("[launcher] Abre: " + uri);
        }
    }
}
