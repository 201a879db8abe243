using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CatalogoRalleLix.ViewModels
{
    /// <summary>
    /// Base of every view model: SetValue stores a new value and tells the bound views.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
