/*
 * Extends ReagentSerie with the device model and the methodic name, short name and description,
 * all plain settable properties with no change notification.
 */
using System.Linq.Expressions;
using SubSonic;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Schema;

//жесткая привязка к схеме
namespace DataAccess.Entities{
public class SerieList :  ReagentSerie{
		    public string DeviceModel { get; set; }
		    public string MethodicName { get; set; }
		    public string MethodicShortName { get; set; }
		    public string MethodicDescription { get; set; }

    }
}
