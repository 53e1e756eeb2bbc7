/*
 * Holds app-wide configuration as static state: the term list, current term, environment, media
 * path, hash key, error object and two page URLs. The static constructor seeds defaults. Init()
 * restores built-in defaults, and Init(AppConfigDTO) overwrites them from a supplied config,
 * falling back to Init() when it gets null. Setting CurrentTerm raises StaticPropertyChanged so
 * listeners can refresh. Set IsGradeChanged before calling Init with a DTO if the new term should
 * be saved to Preferences.
 */
using Refit;
using Evvotix.DTO;
using Evvotix.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;


namespace Evvotix.Constant
{
    public class ConfigurationConstant
    {
        /// <summary>
        /// Raised with a null sender, since there is no instance; only the CurrentTerm setter
        /// raises it.
        /// </summary>
        public static event PropertyChangedEventHandler StaticPropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name, so a call from the CurrentTerm setter sends
        /// "CurrentTerm".
        /// </summary>
        static void NotifyStaticPropertyChanged([CallerMemberName] string propertyName = null)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Holds the Preferences key under which the current term is stored, not a term id.
        /// </summary>
        public static string SelectedTermId;
        public static bool IsGradeChanged;

        /// <summary>
        /// Unlike Init(), this sets CurrentTerm to 1.
        /// </summary>
        static ConfigurationConstant()
        {
            SelectedTermId = "SelectedTermId";
            IsGradeChanged = false;
            Term = new List<Term>() {
                new Term()
                {
                    TermId=1,
                    TermName="الفصل الدراسى الأول"
                },
                 new Term()
                {
                    TermId=2,
                    TermName="الفصل الدراسى الثانى"
                },

           };
            CurrentTerm = 1;
            Environment = 1;

            MediaPath = "http://www.media.example/media/";
            HashPassworfKey = "HASH_KEY_PLACEHOLDER";
            Error = new Error();

           CompetitionUrl = "http://competition.example/";
            RulesAndCondiationsUrl = "https://app.example/AppPages/PrivacyPolicy.html";
        }
        /// <summary>
        /// Leaves AppConfigrations and IsGradeChanged unchanged.
        /// </summary>
        public static void Init()
        {
            Term = new List<Term>() {
                new Term()
                {
                    TermId=1,
                    TermName="الفصل الدراسى الأول"
                },
                 new Term()
                {
                    TermId=2,
                    TermName="الفصل الدراسى الثانى"
                },

           };
            CurrentTerm = 2;
            Environment = 1;

            MediaPath = "http://www.media.example/media/";
            HashPassworfKey = "HASH_KEY_PLACEHOLDER";
            Error = new Error();
            CompetitionUrl = "http://competition.example/";
            RulesAndCondiationsUrl = "https://app.example/AppPages/PrivacyPolicy.html";
        }


        static int cuurentTerm;

        public static AppConfigDTO AppConfigrations { get; set; }

        /// <summary>
        /// A null DTO gets the defaults from Init() and keeps the previous AppConfigrations.
        /// </summary>
        public static void Init(AppConfigDTO appConfigDTO)
        {
            if (appConfigDTO == null)
            {
                Init();
                return;
            }

            AppConfigrations = appConfigDTO;

            Term = appConfigDTO.Term;
            // Assigning through the property raises StaticPropertyChanged.
            CurrentTerm = appConfigDTO.CurrentTerm;

            // The term is saved only when IsGradeChanged is true, and the flag is not reset here.
            if(IsGradeChanged)
            {
                Preferences.Set(SelectedTermId, CurrentTerm);
            }


            // These values are copied even when null or empty, while the two URLs below keep their
            // prior values if the DTO's are empty.
            Environment = appConfigDTO.Environment;
            MediaPath = appConfigDTO.MediaPath;
            HashPassworfKey = appConfigDTO.HashPassworfKey;

            if(!string.IsNullOrEmpty(appConfigDTO.CompetitionUrl)  )
            {
                CompetitionUrl = appConfigDTO.CompetitionUrl;
            }
            if(!string.IsNullOrEmpty( appConfigDTO.RulesAndCondiationsUrl))
            {
                RulesAndCondiationsUrl = appConfigDTO.RulesAndCondiationsUrl;

            }

        }

        public static List<Term> Term { get; set; }
        public static int CurrentTerm
        {
            get
            {
                return cuurentTerm;
            }

            set
            {
                cuurentTerm = value;
                NotifyStaticPropertyChanged();
            }
        }

        public static int Environment { get; set; }

        public static string MediaPath { get; set; }

        public static string HashPassworfKey { get; set; }

       public static Error Error { get; set; }

       public static string CompetitionUrl { get; set; }

       public static string RulesAndCondiationsUrl { get; set; }
    }
}
