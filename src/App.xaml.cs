/*
 * Boots the app by giving the shared main view model a new update view model, showing an update
 * page, and running that update once the app starts; Navigator and Master are static slots only
 * code in this assembly can set.
 */
using CatalogoRalleLix.ViewModels;
using CatalogoRalleLix.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CatalogoRalleLix
{
    public partial class App : Application
    {
        #region Properties

        public static NavigationPage Navigator
        {
            get;
            internal set;
        }
        public static MainsPage Master
        {
            get;
            internal set;
        }

        #endregion
        public App()
        {
            InitializeComponent();
            // OnStart calls Actualizar through this property, so it must be set here in the
            // constructor first.
            MainViewModel.GetInstance().Update = new ViewModelUpdate();
            MainPage = new PageUpdate();
        }

        protected override void OnStart()
        {
            MainViewModel.GetInstance().Update.Actualizar();
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
