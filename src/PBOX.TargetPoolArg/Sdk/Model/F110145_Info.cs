/*
 * Holds three configuration values, one char, one int and one string, as bindable properties. Each
 * setter stores the value in its backing field and then calls RaisePropertyChanged from the
 * ObservableObject base, naming the property through a lambda rather than a string literal.
 */
using PBOX.UI;
using PBOX.Domain;

using HSUCF.WPF.Core;

namespace PBOX.TargetPoolArg.Sdk.Model
{
    public class F110145_Info : ObservableObject
    {
        private char char_config;
        /// <summary>
        /// Char_Config
        /// </summary>
        public char CharConfig
        {
            get
            {
                return char_config;
            }
            set
            {
                this.char_config = value;
                // The notification fires on every assignment, even when the new value equals the
                // old one, because the setter makes no comparison before raising it.
                this.RaisePropertyChanged<char>(() => this.CharConfig);
            }
        }

        private int int_config;
        /// <summary>
        /// Int_Config
        /// </summary>
        public int IntConfig
        {
            get
            {
                return int_config;
            }
            set
            {
                this.int_config = value;
                this.RaisePropertyChanged<int>(() => this.IntConfig);
            }
        }

        private string str_config;
        /// <summary>
        /// Str_Config
        /// </summary>
        public string StrConfig
        {
            get
            {
                return str_config;
            }
            set
            {
                this.str_config = value;
                this.RaisePropertyChanged<string>(() => this.StrConfig);
            }
        }
    }
}
