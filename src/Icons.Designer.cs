namespace WorkplaceAngel {
    /// <summary>
    ///   A strongly-typed resource class for the icons of Icons.resx (the taskbar thumbnail buttons).
    /// </summary>
    public class Icons {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Icons() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("WorkplaceAngel.Icons", typeof(Icons).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static System.Drawing.Icon control {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("control")));
            }
        }
        
        public static System.Drawing.Icon control_pause {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("control_pause")));
            }
        }
        
        public static System.Drawing.Icon speaker_volume {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("speaker_volume")));
            }
        }
        
        public static System.Drawing.Icon speaker_volume_control_mute {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("speaker_volume_control_mute")));
            }
        }
    }
}
