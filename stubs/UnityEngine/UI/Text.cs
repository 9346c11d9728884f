// Stand-in for UnityEngine.UI's Text (Unity UI, not available here).
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private string content = "";

        public virtual string text
        {
            get { return content; }
            set { content = value ?? ""; }
        }
    }
}
