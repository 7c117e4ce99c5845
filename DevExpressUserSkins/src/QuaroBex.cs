/*
 * Exposes a skin's two identifying strings through a property.
 */
namespace DevExpress.UserSkins {
    public class QuaroBex {
        public QuaroBex() { }
        public string[] SkinInfo1 {
            get {
                // A fresh array is built on every read, so callers never share one.
                return new string[] { "QuaroBex", "quarobex." };
            }
        }
    }
}
