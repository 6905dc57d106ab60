using System.Collections.Generic;
using System.Linq;
using TimeMachine.Helpers;
using TimeMachine.Helpers.API;
using TimeMachineCore;
using TimeMachineHelper;
using System;
using System.Windows.Controls;
using System.Collections.ObjectModel;
namespace TimeMachine.ViewModels
{
    public class PartNumberHistoryViewModel : BaseViewModel
    {
        private ObservableCollection<string> tagPartNumbers;
        public ObservableCollection<string> TagPartNumbers
        {
            get
            {
                if (tagPartNumbers == null)
                {
                    tagPartNumbers = new ObservableCollection<string>();
                }
                return tagPartNumbers;
            }
            set
            {
                if (tagPartNumbers != value)
                {
                    tagPartNumbers = value;
                    NotifyPropertyChanged("TagPartNumbers");
                }
            }
        }

        public PartNumberHistoryViewModel()
        {
            getDataFromXml();
        }
        public void Add(string partNumber)
        {
            appendToXml(partNumber);
        }
	    void getDataFromXml()
		{
            TagPartNumbers.Clear();
            List<string> tagptList = new List<string>();
            try
            {
                tagptList = RegistryHelper.GetValue(Constants.PartNumberHistory).ToString().Split('|').ToList();
            }
			catch
			{
			}
            foreach (string s in tagptList)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    TagPartNumbers.Add(s);
                }
            }
            NotifyPropertyChanged("TagPartNumbers");
        }
        void appendToXml(string partnumber)
        {
            getDataFromXml();
            if (!TagPartNumbers.Contains(partnumber))
            {
                TagPartNumbers.Add(partnumber);
            }
            string tagPartNumberstmp = string.Empty;
            foreach (string ptnum in TagPartNumbers)
            {
                tagPartNumberstmp = string.Concat(tagPartNumberstmp, ptnum, "|");
            }
            try
            {
                RegistryHelper.SetValue(Constants.PartNumberHistory, tagPartNumberstmp);
            }
            catch
            {
            } 
        }
    }
}
