/*
 * Keeps a list of part numbers in the registry as one '|'-separated string and exposes it as an
 * observable collection for binding. It loads at construction and again before each Add, so every
 * write starts from the registry's current contents.
 */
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
        /// <summary>
        /// Created on first read; the setter notifies only when a different collection is assigned.
        /// </summary>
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
            getDataFromRegistry();
        }
        public void Add(string partNumber)
        {
            appendToRegistry(partNumber);
        }
	    /// <summary>
	    /// Empty pieces are skipped, so the trailing separator adds no entry; if the read or split
	    /// throws, the list stays empty.
	    /// </summary>
	    void getDataFromRegistry()
		{
            TagPartNumbers.Clear();
            List<string> partNumbers = new List<string>();
            try
            {
                partNumbers = RegistryHelper.GetValue(Constants.PartNumberHistory).ToString().Split('|').ToList();
            }
			catch
			{
			}
            foreach (string s in partNumbers)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    TagPartNumbers.Add(s);
                }
            }
            NotifyPropertyChanged("TagPartNumbers");
        }
        /// <summary>
        /// Duplicates are not added, and the whole list is written back with a separator after each
        /// entry. Example: stored "A|B|" and Add("C") writes "A|B|C|". A failed write is ignored,
        /// so the collection can hold an entry the registry lacks.
        /// </summary>
        void appendToRegistry(string partnumber)
        {
            getDataFromRegistry();
            if (!TagPartNumbers.Contains(partnumber))
            {
                TagPartNumbers.Add(partnumber);
            }
            string joinedPartNumbers = string.Empty;
            foreach (string partNumber in TagPartNumbers)
            {
                joinedPartNumbers = string.Concat(joinedPartNumbers, partNumber, "|");
            }
            try
            {
                RegistryHelper.SetValue(Constants.PartNumberHistory, joinedPartNumbers);
            }
            catch
            {
            } 
        }
    }
}
