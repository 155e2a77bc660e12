/*
 * Transaction category with its name, selectable options and an active flag, bindable through
 * INotifyPropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace TalbeDex.UI.Windows.Domain.Model
{
    public class TransactionCategoryLocalMOD : INotifyPropertyChanged
    {
        private string _categoryName;

        private List<SelectBoxMOD> _categoryOptions;

        private bool _isActive;

        public string CategoryName
        {
            get { return _categoryName; }
            // No PropertyChanged is raised for CategoryName or IsActive. Only replacing
            // CategoryOptions notifies, and edits inside that list do not.
            set { _categoryName = value; }
        }

        public List<SelectBoxMOD> CategoryOptions
        {
            get
            {
                return _categoryOptions;
            }
            set
            {
                _categoryOptions = value;
                OnPropertyChanged("CategoryOptions");
            }
        }
       
        public bool IsActive
        {
            get { return _isActive; }
            set { this._isActive = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // The handler is copied first, so a subscriber leaving between the null check and the
            // call cannot make it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

    }
}
