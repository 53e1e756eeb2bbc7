/*
 * Builds three fixed landing sections in the constructor. It reads an embedded JSON resource and
 * deserializes it into LandingDTO, then fills the first two sections from the items of the first
 * two JSON sections, each with fixed Arabic header text. The third section is built in code and
 * holds a single competition item pointing at the configured competition URL.
 */
using Newtonsoft.Json;

using Prism.Mvvm;

using Evvotix.Constant;
using Evvotix.DTO;
using Evvotix.Models;

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Evvotix.ViewModels
{
    public class LandingViewModel : BindableBase
    {


        #region FIELDS

        SectionViewModel firstSection;
        SectionViewModel secondSection;
        SectionViewModel thirdSection;


        #endregion

        #region CONSTRUCTORS
        public LandingViewModel()
        {
            var assembly = typeof(LandingViewModel).GetTypeInfo().Assembly;

            // The name must match the embedded resource's namespace-qualified name. If it does
            // not, the stream is null and the StreamReader constructor throws
            // ArgumentNullException.
            Stream stream = assembly.GetManifestResourceStream("Evvotix.Constant.landing.json");
            // This instance is only a starting value and is replaced by the deserialized result.
            LandingDTO landingResult = new LandingDTO();
            using (var reader = new System.IO.StreamReader(stream))
            {
                string result = reader.ReadToEnd();
                landingResult = JsonConvert.DeserializeObject<Evvotix.DTO.LandingDTO>(result);
            }

            // Indexes 0 and 1 need the JSON to hold at least two sections. With fewer sections,
            // the index access throws and the constructor fails.
            FirstSection = new SectionViewModel()
            {
                HeaderText = "تعرف على منهجك الدراسي بطريقة سهلة وأكثر تفاعلية",

                
                ListItem = landingResult.ListSection[0].ListItem,


            };
            SecondSection = new SectionViewModel()
            {
                HeaderText = "تعرف على مايقدمه التطبيق وأهم مميزاته",
                ListItem = landingResult.ListSection[1].ListItem,


            };

            // This section does not come from the JSON: its only item has Type "competition" and
            // the same configured URL that CompitationCommand on the landing page uses.
            ThirdSection = new SectionViewModel()
            {
                HeaderText = "جرب بنفسك الجديد لدينا",
                ListItem = new List<Models.ListItem>() { new Models.ListItem(){
                    Type = "competition",
                    URL =ConfigurationConstant.CompetitionUrl
                } },

            };

        }
        #endregion

        #region PROPERTIES & SETTTERS

        /// <summary>
        /// These setters skip the notification when the same instance is assigned. Each notifies by
        /// property name, whether through OnPropertyChanged or RaisePropertyChanged.
        /// </summary>
        public SectionViewModel FirstSection
        {
            get => firstSection;
            set
            {
                if (Equals(firstSection, value))
                {
                    return;
                }
                firstSection = value;
                OnPropertyChanged(nameof(FirstSection));
            }
        }

        public SectionViewModel SecondSection
        {
            get => secondSection;
            set
            {
                if (Equals(secondSection, value))
                {
                    return;
                }
                secondSection = value;
                OnPropertyChanged(nameof(SecondSection));
            }
        }

        public SectionViewModel ThirdSection
        {
            get => thirdSection;
            set
            {
                if (Equals(thirdSection, value))
                {
                    return;
                }
                thirdSection = value;
                RaisePropertyChanged(nameof(ThirdSection));
            }
        }


        #endregion

    }
}
