/*
 * Lays out a teacher's plan table: a subject extended with a list of months, each month holding
 * units, plus an Error. PlanMonth and Error raise change events through the inherited notification
 * method when they are replaced. Planmonth itself raises none. It turns a stored month key into a
 * display label and its unit count into a list height.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;
using Evvotix.Models;

namespace Evvotix.DTO.Teacher
{
    public class TeacherPlanTableDTO : Subject
    {
        private List<Planmonth> _planmonth;

        public List<Planmonth> PlanMonth
        {
            get => _planmonth;
            set
            {
                // object.Equals on a List compares references, so assigning a new list with the
                // same items still replaces the old one and notifies.
                if (object.Equals(PlanMonth, value))
                {
                    return;
                }

                _planmonth = value;
                OnPropertyChanged(nameof(PlanMonth));
            }
        }

        private Error _error;

        public Error Error
        {
            get => _error;
            set
            {
                if (object.Equals(_error, value))
                {
                    return;
                }

                _error = value;
                OnPropertyChanged(nameof(Error));
            }
        }
    }

    public class Planmonth
    {
        private string month;
        /// <summary>
        /// Units planned for this month; null until assigned.
        /// </summary>
        public List<Unit> ListUnit { get; set; }
        
        /// <summary>
        /// Stores the raw key and returns the Arabic month label; any other value (such as a label
        /// already, when the page copies the plan) is returned as it is.
        /// </summary>
        public string Month 
        { 
            get
            {
                // For example, a stored "3" returns the label under key "3", while "13" misses and
                // comes back unchanged.
                if (Monthes.ContainsKey(month)) return Monthes[month];
                return month;
            }
            set
            {
                month = value;
            }
        }
        /// <summary>
        /// Keys are month numbers written as strings without leading zeros, so "03" finds no entry.
        /// </summary>
        private Dictionary<string,string> Monthes = new Dictionary<string, string>() {
                                                                        { "1" , "شهر يناير" },
                                                                        { "2", "شهر فبراير"},
                                                                        { "3", "شهر مارس" },
                                                                        { "4", "شهر إبريل" },
                                                                        { "5", "شهر مايو" },
                                                                        { "6", "شهر يونيو" },
                                                                        { "7", "شهر يوليو" },
                                                                        { "8", "شهر أغسطس" },
                                                                        { "9", "شهر سبتمبر" },
                                                                        { "10", "شهر اكتوبر" },
                                                                        { "11", "شهر نوفمبر" },
                                                                        { "12", "ديسمبر" }
                                                                        };
        private int _ListHeight;
        public int ListHeight
        {
            get 
            {
                if (ListUnit == null)
                    return 0;
                // Derived on each read at 200 per unit: three units give 600, and an empty list
                // gives 0, as the null case above does.
                return ListUnit.Count() * 200;
            }
            set
            {
                _ListHeight = value;
            }
        }

        
    }


}
