// Stand-in for Unity's engine API (UnityEngine and UnityEngine.UI), not Unity itself: a plain font
// and text component written from the game's own calls. No glyph is rendered; widths come from a
// simple rule so that text measuring has real numbers to add up.
namespace UnityEngine
{
    public enum FontStyle
    {
        Normal,
        Bold,
        Italic,
        BoldAndItalic
    }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;

        /// <summary>Pixels the pen moves on after this glyph.</summary>
        public int advance;
    }

    /// <summary>
    /// A plain font: every glyph is available, and its advance is half the size (rounded up) for
    /// an ASCII character, spaces and control characters included, and the full size for any
    /// other. Size 0 means the font's own size, 14.
    /// </summary>
    public class Font : Object
    {
        private const int DefaultSize = 14;

        public Font()
        {
        }

        public Font(string name) => this.name = name;

        /// <summary>Nothing to prepare here: every glyph is always there.</summary>
        public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal)
        {
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0, FontStyle style = FontStyle.Normal)
        {
            int pixels = size > 0 ? size : DefaultSize;
            info = new CharacterInfo();
            info.index = ch;
            info.size = size;
            info.style = style;
            info.advance = ch < 128 ? (pixels + 1) / 2 : pixels;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        private static readonly Font builtIn = new Font("Arial");
        private Font assigned;

        public string text { get; set; } = "";

        /// <summary>The font set, or a built-in plain one when none is.</summary>
        public Font font
        {
            get { return assigned is null ? builtIn : assigned; }
            set { assigned = value; }
        }

        public int fontSize { get; set; } = 14;

        public FontStyle fontStyle { get; set; } = FontStyle.Normal;
    }
}
