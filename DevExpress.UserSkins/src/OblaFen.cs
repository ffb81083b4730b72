/*
 * Supplies a fixed pair of strings through a read-only property of a stateless class.
 */
using DevExpress.LookAndFeel;

using DevExpress.Skins;
using DevExpress.Utils;

namespace DevExpress.UserSkins {
    public class OblaFen {
        public OblaFen() { }

        public string[] SkinInfo1 {
            get {
                // Built anew on every get, so a caller's edits never reach later reads.
                string[] skin = { 
                    "MySkin_Fenronix20151",
                    "myskin_fenronix20151.",                    
                    
                };
                return skin;
            }
        }       
    }
}
