using System.ComponentModel;

namespace FalconDemo.ViewModel
{
    /// <summary>
    /// Base for view models that notify bindings of a changed property by name. With no
    /// subscribers, OnPropertyChanged does nothing.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
