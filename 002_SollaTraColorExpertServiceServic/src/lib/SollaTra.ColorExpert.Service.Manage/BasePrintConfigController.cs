using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.Common.Language;

namespace SollaTra.ColorExpert.Service.Manage
{
    /// <summary>A base (coating) in the base print lists, by its name (code).</summary>
    public class BasePrintInfo
    {
        public string CoatingName { get; set; }
    }

    /// <summary>The base print settings (BasePrint.xml).</summary>
    public class BasePrintSet
    {
        public bool IsOpenBase { get; set; }
        public bool IsOpenExcipients { get; set; }
        public bool IsOpenSplit { get; set; }
        public bool IsOpenNotEnough { get; set; }
        public bool IsOpenShowDlg { get; set; }
        /// <summary>A BasePrintSplitMode value: split the last coating or the base coating.</summary>
        public int SplitMode { get; set; }
        /// <summary>A BasePrintSplitModel value: split by amount or by count.</summary>
        public int SplitModel { get; set; }
        /// <summary>A BasePrintAwayState value: what happens to an amount beyond the split.</summary>
        public int SplitState { get; set; } = (int)BasePrintAwayState.Enforcement;
        public int Proportion { get; set; } = 5;
        public float SplitAmount { get; set; }
        public int SplitCount { get; set; } = 1;
        /// <summary>The bases that are printed.</summary>
        public List<string> PrintBases { get; set; } = new List<string>();
        /// <summary>The bases that can be chosen for printing.</summary>
        public List<string> OtherBases { get; set; } = new List<string>();
    }

    public class BasePrintConfigController
    {
        public static BasePrintConfigController Instance { get; } = new BasePrintConfigController();

        BasePrintSet buffer;
        readonly List<LanguageItem> decomposes = Enum.GetValues(typeof(BasePrintAwayState)).Cast<BasePrintAwayState>()
            .Select(s => new LanguageItem { ID = (int)s, Key = s.ToString(), Content = LanguageTranslate.Translate(s.ToString()) }).ToList();

        BasePrintConfigController()
        {
            SetBases(ConfigHelper.Load<BasePrintSet>("BasePrint"));
        }

        public event EventHandler<EventArgs> InitDataCompleted;
        public event EventHandler<EventArgs> PrintBaseSetChanged;

        public BasePrintSet PrintBaseSet { get; private set; }
        /// <summary>The bases that can still be chosen.</summary>
        public ObservableCollection<BasePrintInfo> SelBasesSetCollection { get; private set; }
        /// <summary>The bases that are printed.</summary>
        public ObservableCollection<BasePrintInfo> BaseSetCollection { get; private set; }

        void SetBases(BasePrintSet set)
        {
            PrintBaseSet = set;
            SelBasesSetCollection = new ObservableCollection<BasePrintInfo>(set.OtherBases.Select(b => new BasePrintInfo { CoatingName = b }));
            BaseSetCollection = new ObservableCollection<BasePrintInfo>(set.PrintBases.Select(b => new BasePrintInfo { CoatingName = b }));
            InitDataCompleted?.Invoke(this, EventArgs.Empty);
        }

        public void SaveConfig()
        {
            ConfigHelper.Save("BasePrint", TakeBases());
        }

        /// <summary>Keeps a copy of the settings as they are now, for RevertConfigFromBuffer.</summary>
        public void KeepConfig()
        {
            buffer = ConfigHelper.Copy(TakeBases());
        }

        BasePrintSet TakeBases()
        {
            PrintBaseSet.PrintBases = BaseSetCollection.Select(b => b.CoatingName).ToList();
            PrintBaseSet.OtherBases = SelBasesSetCollection.Select(b => b.CoatingName).ToList();
            return PrintBaseSet;
        }

        /// <summary>The settings kept by the last KeepConfig.</summary>
        public BasePrintSet GetLastPrintBufferInfo()
        {
            return buffer;
        }

        /// <summary>Goes back to the kept settings and saves them; false when none were kept.</summary>
        public bool RevertConfigFromBuffer()
        {
            if (buffer == null)
                return false;
            SetBases(ConfigHelper.Copy(buffer));
            ConfigHelper.Save("BasePrint", PrintBaseSet);
            PrintBaseSetChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Brings the dependent settings into line: splitting and printing on shortage need base or excipient
        /// printing, and only a split amount can be decomposed.
        /// </summary>
        public void CheckModel()
        {
            if (!PrintBaseSet.IsOpenBase && !PrintBaseSet.IsOpenExcipients)
            {
                PrintBaseSet.IsOpenSplit = false;
                PrintBaseSet.IsOpenNotEnough = false;
            }
            if (!PrintBaseSet.IsOpenSplit && PrintBaseSet.SplitState == (int)BasePrintAwayState.Decompose)
                PrintBaseSet.SplitState = (int)BasePrintAwayState.Enforcement;
            PrintBaseSetChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The choices for an amount beyond the split, the same items on every call; the item's ID is the BasePrintAwayState value.</summary>
        public List<LanguageItem> GetDecomposes()
        {
            return decomposes;
        }

        /// <summary>Moves a base from the choosable bases to the printed ones.</summary>
        public void MoveBaseSet(BasePrintInfo info)
        {
            Move(info, SelBasesSetCollection, BaseSetCollection);
        }

        /// <summary>Gives a printed base back to the choosable bases.</summary>
        public void AddBaseSet(BasePrintInfo info)
        {
            Move(info, BaseSetCollection, SelBasesSetCollection);
        }

        void Move(BasePrintInfo info, ObservableCollection<BasePrintInfo> from, ObservableCollection<BasePrintInfo> to)
        {
            if (from.Remove(info))
            {
                to.Add(info);
                PrintBaseSetChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
