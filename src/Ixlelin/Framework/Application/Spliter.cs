/*
 * Parses delimited key-value text into a VContexts that the string indexer reads. Set Separator,
 * Separatorb and DecodeBase64 before calling Split; before Split runs, no parsed values are
 * stored.
 */
using System;
using System.Text;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Application
{
    /// <summary>
    /// Splits a text at Separator, base64-decodes each piece when DecodeBase64, then splits it at the first Separatorb into key and value.
    /// </summary>
    public class Spliter
    {
        private string _Text = "";
        private char _Separator = '|';
        private char _Separatorb = '=';
        private bool _DecodeBase64 = false;
        private VContexts _Values = new VContexts();

        public Spliter(string text)
        {
            // A null text becomes "", so Split sees one empty piece with no Separatorb and adds
            // nothing.
            _Text = text ?? "";
        }

        public char Separator
        {
            get { return _Separator; }
            set { _Separator = value; }
        }

        public char Separatorb
        {
            get { return _Separatorb; }
            set { _Separatorb = value; }
        }

        public bool DecodeBase64
        {
            get { return _DecodeBase64; }
            set { _DecodeBase64 = value; }
        }

        public string this[string key]
        {
            get { return _Values[key]; }
        }

        public void Split()
        {
            foreach (string piece in _Text.Split(_Separator))
            {
                // Each piece is decoded on its own. With DecodeBase64 set, any piece that is not
                // valid base64 makes FromBase64String throw FormatException, and the decoded bytes
                // are read as UTF-8.
                string pair = _DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(piece)) : piece;
                // Only the first Separatorb splits, so "k=a=b" gives key "k" and value "a=b".
                // Pieces without it are skipped, and a repeated key keeps its last value.
                int at = pair.IndexOf(_Separatorb);
                if (at >= 0)
                {
                    _Values[pair.Substring(0, at)] = pair.Substring(at + 1);
                }
            }
        }
    }
}
