/*
 * Parses one comma-separated snapshot record of three-phase readings into public fields and
 * arrays, and can deep-copy itself. The constructor reads fields in a fixed order with a running
 * index. It fills per-phase arrays of length 3 first, then the totals and the two trailing values.
 * A record that is too short or fails to parse leaves the rest at their defaults instead of
 * throwing. Clone gives the copy its own arrays and no event subscribers, so changing or listening
 * to one object does not affect the other.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace sollavex {
    [Serializable]
    public class PhaseData : INotifyPropertyChanged, ICloneable {
        /// <summary>
        /// The arrays are allocated before any length or parse check, so every instance has six
        /// float and three string arrays of length 3, even when the record is rejected.
        /// </summary>
        public PhaseData(string data) {
            ValV = new string[3];
            ValA = new string[3];
            ValW = new string[3];

            V = new float[3]; A = new float[3]; W = new float[3]; ThdV = new float[3]; ThdA = new float[3]; PfW = new float[3];
            
            string[] node = Regex.Split(data, ",");
            // Field 0 is skipped and the index starts at 1. That gives Idx, time and the wiring
            // mode at 1–3, then 3 phases × 9 values at 4–30, then 7 totals at 31–37, so exactly 38
            // fields are needed to reach ImvalA.
            if(node.Length >= 38) {
                int i = 1;
                try{
                    Idx = int.Parse(node[i++], CultureInfo.InvariantCulture);
                    time = DateTime.ParseExact(node[i++].Trim(new char[] { '"' }), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    // Any wiring text other than exactly 3P4W, including a quoted form, sets
                    // mode3p4w to false.
                    if(node[i++] == "3P4W") {
                        //3P4W
                        mode3p4w = true;
                    } else {
                        //3P3W
                        mode3p4w = false;
                    }
                    // Each phase takes nine consecutive fields in the order voltage text, V, ThdV,
                    // current text, A, ThdA, power text, W, PfW.
                    for(int p = 0; p < 3; p++){
                        ValV[p] = node[i++].Replace("\"", "");
                        V[p] = float.Parse(node[i++], CultureInfo.InvariantCulture);
                        ThdV[p] = float.Parse(node[i++], CultureInfo.InvariantCulture);
                        ValA[p] = node[i++].Replace("\"", "");
                        A[p] = float.Parse(node[i++], CultureInfo.InvariantCulture);
                        ThdA[p] = float.Parse(node[i++], CultureInfo.InvariantCulture);

                        ValW[p] = node[i++].Replace("\"", "");
                        W[p] = float.Parse(node[i++], CultureInfo.InvariantCulture);
                        PfW[p] = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    }
                    ValAllW = node[i++].Replace("\"", "");
                    AllW = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    ValAllVa = node[i++].Replace("\"", "");
                    AllVa = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    AllPf = float.Parse(node[i++], CultureInfo.InvariantCulture);

                    ImvalV = float.Parse(node[i++], CultureInfo.InvariantCulture);
                    ImvalA = float.Parse(node[i++], CultureInfo.InvariantCulture);
                }
                catch(FormatException) {
                }
                catch(Exception) {
                }
            }
        }


        public int Idx;
        public DateTime time;
        public bool mode3p4w;
        public float[] V;
        public string[] ValV;
        public string[] ValA;
        public string[] ValW;
        public float[] ThdV;
        public float[] A;
        public float[] ThdA;
        public float[] W;
        public float[] PfW;
        public float AllW;
        public string ValAllW;
        public float AllVa;
        public string ValAllVa;
        public float AllPf;
        public float ImvalV;
        public float ImvalA;

        #region "色々"

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string name) {
            if(PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        public object Clone() {
            // MemberwiseClone copies the array references, so each array is cloned again below.
            // String elements are immutable, so a shallow array copy is enough for them.
            var clone = (PhaseData)MemberwiseClone();
            clone.PropertyChanged = null;
            clone.V = CopyArray(V);
            clone.ValV = CopyArray(ValV);
            clone.ValA = CopyArray(ValA);
            clone.ValW = CopyArray(ValW);
            clone.ThdV = CopyArray(ThdV);
            clone.A = CopyArray(A);
            clone.ThdA = CopyArray(ThdA);
            clone.W = CopyArray(W);
            clone.PfW = CopyArray(PfW);
            return clone;
        }

        private static T[] CopyArray<T>(T[] src) {
            return src == null ? null : (T[])src.Clone();
        }
    }
}
