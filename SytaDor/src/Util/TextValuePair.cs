/*
 * Immutable pairing of display text with a Tuuid value; ToString returns the text, so a null text
 * makes ToString throw NullReferenceException.
 */
using System.ServiceModel;

namespace SytaDor.Util
{
    public class TextValuePair
    {
        private string m_text;
        private Tuuid m_value;

        public string Text
        {
            get { return m_text; }
        }

        public Tuuid Value
        {
            get { return m_value; }
        }

        public TextValuePair(string text, Tuuid value)
        {
            m_text = text;
            m_value = value;
        }

        public override string ToString()
        {
            return m_text.ToString();
        }
    }
}
