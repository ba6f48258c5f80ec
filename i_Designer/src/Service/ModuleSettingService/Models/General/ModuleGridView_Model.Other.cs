/*
 * One grid row of a module view, keyed by an enum index. ChannelIndex stays -1 unless a channel is
 * set.
 */
using System;

namespace i_Designer.Service.ModuleSettingService.Models.General
{
    internal class ModuleGridView_Model<TIndex> where TIndex : Enum
    {
        public TIndex Index { get; set; }
        public string Group { get; set; }
        public string Item { get; set; }
        public string Value { get; set; }
        public int ChannelIndex { get; set; } = -1;
    }
}
