/*
 * C series bus holding its list of C series children, which add nothing to IBusChild.
 */
using System.Collections.Generic;

namespace i_Designer.Service.ModuleSettingService.Models.CSeries
{
    public class CSeriesBus : IBus
    {
        public List<CSeriesBusChild> CSeriesBusChildList { get; set; }
    }

    public class CSeriesBusChild : IBusChild
    {

    }

}
