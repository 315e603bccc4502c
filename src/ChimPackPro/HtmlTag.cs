/*
 * Plain data holder for a tag's name, attribute map and trailing-slash flag.
 */
using System;
using System.Collections.Generic;

namespace ChimPackPro
{
    public class HtmlTag
    {
        public String Name { get; set; }
        public Dictionary<String, String> Attributes { get; set; }
        public Boolean TrailingSlash { get; set; }
    }
}
