/*
 * Creates one MainViewModel when constructed and exposes it through the settable Main property.
 */
using CatalogoRalleLix.ViewModels;

namespace CatalogoRalleLix.Infrastructure
{
    public class InstanceLocator
    {
        public MainViewModel Main { get; set; }

        public InstanceLocator()
        {
            Main = new MainViewModel();
        }
    }
}
