/*
 * Models a two-level category tree: each WxClass holds an id, a name and a list of WxClass_Son
 * subcategories, which have no children of their own.
 */
using System;
using System.Collections.Generic;

namespace ClientTaobaoApi.Model
{
    /// <summary>
    /// 此类代表分类
    /// </summary>
    public class WxClass
    {
        /// <summary>
        /// The id is nullable but starts at 0, not null.
        /// </summary>
        private int? _itemid = 0;
        public int? itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        /// <summary>
        /// The name starts as an empty string rather than null.
        /// </summary>
        private String _itemname = String.Empty;
        public String itemname
        {
            get { return _itemname; }
            set { _itemname = value; }
        }

        /// <summary>
        /// 此分类下的二级分类
        /// </summary>
        private List<WxClass_Son> _sonItem = new List<WxClass_Son>();
        /// <summary>
        /// The getter returns the stored list itself, so callers add subcategories to it in place;
        /// the setter replaces it outright.
        /// </summary>
        public List<WxClass_Son> sonItem
        {
            get { return _sonItem; }
            set { _sonItem = value; }
        }
    }


    /// <summary>
    /// 此类代表二级分级
    /// </summary>
    public class WxClass_Son
    {
        /// <summary>
        /// Defaults match WxClass: id 0 and an empty name.
        /// </summary>
        private int? _itemid = 0;
        public int? itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        private String _itemname = String.Empty;
        public String itemname
        {
            get { return _itemname; }
            set { _itemname = value; }
        }
    }
}
