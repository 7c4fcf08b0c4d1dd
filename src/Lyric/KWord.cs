/*
 * Plain fields: two Int16 values, a Byte defaulting to 0 and a String.
 */
using System;

namespace Lyric
{
    class KWord
    {
        public Int16 time;
        public Int16 duration;
        public Byte line = 0;
        public String word;
    }
}
