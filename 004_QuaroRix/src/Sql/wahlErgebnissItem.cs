/*
 * Holds one result row of an election, copied from a jsonWahlErgebnissItem: votes, seats and
 * percentage for this election and the same three for a reference election. The string properties
 * turn the stored percentages into display text and give "-" when formatting throws or, for the
 * difference, when a value is missing.
 */
using System;

namespace QuaroRix.Sql
{
    public class wahlErgebnissItem : itemBase
    {
        private string _Bezeichnung;
        private string _BezeichnungLang;
        private int _Stimmen;
        private int _Mandate;
        private double _Prozent;
        private int _RefStimmen;
        private int _RefMandate;
        private double _RefProzent;

        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }

        public string BezeichnungLang
        {
            get { return _BezeichnungLang; }
            set { SetProperty(ref _BezeichnungLang, value); }
        }

        public int Stimmen
        {
            get { return _Stimmen; }
            set { SetProperty(ref _Stimmen, value); }
        }

        public int Mandate
        {
            get { return _Mandate; }
            set { SetProperty(ref _Mandate, value); }
        }

        public double Prozent
        {
            get { return _Prozent; }
            set { SetProperty(ref _Prozent, value); }
        }

        public int RefStimmen
        {
            get { return _RefStimmen; }
            set { SetProperty(ref _RefStimmen, value); }
        }

        public int RefMandate
        {
            get { return _RefMandate; }
            set { SetProperty(ref _RefMandate, value); }
        }

        public double RefProzent
        {
            get { return _RefProzent; }
            set { SetProperty(ref _RefProzent, value); }
        }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// Prozent is stored on a 0 to 100 scale, so it is divided by 100 before the percent format
        /// multiplies it back; 45.678 gives 45.68% with the current culture's decimal separator.
        /// </summary>
        public string sProzent
        {
            get
            {
                try
                {
                    string Val = ((float)Prozent / 100).ToString("0.00%");
                    if (Val.IndexOf(",") == 0) Val = "0" + Val;
                    return Val;
                }
                catch
                {
                    return "-";
                }
            }
        }
        /// <summary>
        /// Same formatting as sProzent, applied to the reference percentage.
        /// </summary>
        public string sRefProzent
        {
            get
            {
                try
                {
                    string Val = ((float)RefProzent / 100).ToString("0.00%");
                    if (Val.IndexOf(",") == 0) Val = "0" + Val;
                    return Val;
                }
                catch
                {
                    return "-";
                }
            }
        }

        public string sDiffProzent
        {
            get
            {
                try
                {
                    // A difference is shown only when both percentages are above zero; a zero or
                    // negative value on either side gives "-".
                    if (this.Prozent > 0 && RefProzent > 0)
                    {
                        // "#.##%" drops the leading zero and trailing zeros: 45.5 against 45.25 is
                        // 0.25 points, formatted as ",25%" in a comma culture; a whole difference
                        // of 2 gives "2%".
                        string Val = ((float)(Prozent - RefProzent) / 100).ToString("#.##%");
                        // ",25%" becomes "0,25%"; a zero difference formats to just "%", which
                        // becomes "0%".
                        if (Val.IndexOf(",") == 0 || Val == "%")
                        {
                            Val = "0" + Val;
                        }
                        // A negative value such as "-,25%" gets the zero after the sign, giving
                        // "-0,25%". Both checks look only for a comma, so they take effect only
                        // where the culture's decimal separator is a comma.
                        if(Val.StartsWith("-") && Val.IndexOf(",") == 1)
                        {
                            Val = Val.Insert(1, "0");
                        }
                        return Val;
                    }
                    else return "-";
                }
                catch
                {
                    return "-";
                }
            }
        }


        /// <summary>
        /// Copies every field unchanged; jsonIsList is not used, so list and detail loads give the
        /// same item.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
        {
            if (source is Json.jsonWahlErgebnissItem)
            {
                Json.jsonWahlErgebnissItem ergebnis = source as Json.jsonWahlErgebnissItem;

                Bezeichnung = ergebnis.bez;
                onr = ergebnis.onr;
                BezeichnungLang = ergebnis.bezlang;
                Stimmen = ergebnis.stimmen;
                Mandate = ergebnis.mandate;
                Prozent = ergebnis.prozent;
                RefStimmen = ergebnis.refstimmen;
                RefMandate = ergebnis.refmandate;
                RefProzent = ergebnis.refprozent;
                return true;
            }
            return false;
        }
    }
}
