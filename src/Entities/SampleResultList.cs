/*
 * Extends SampleResult with the sample number parts and display text for patient, methodic and
 * sample description. Prefix, Number and Suffix raise change notifications through the inherited
 * OnPropertyChanged, and only when the new value differs. The description, patient and methodic
 * fields are plain auto-properties with no notification.
 */
using System.Linq.Expressions;
using SubSonic;
using SubSonic.Extensions;
using SubSonic.Query;
using SubSonic.Schema;

//жесткая привязка к схеме
namespace DataAccess.Entities{
public class SampleResultList :  SampleResult{
		    string prefixValue;
		    public string Prefix {
			    get{ return prefixValue; }
                set {
                    // The equality guard stops a repeated assignment of the same string from
                    // raising PropertyChanged again, e.g. setting "A" twice notifies once.
                    if (prefixValue == value) return;
                    prefixValue = value;
                    OnPropertyChanged("Prefix");
                }
		    }
		
		    string numberValue;
		    public string Number {
			    get{ return numberValue; }
                set {
                    if (numberValue == value) return;
                    numberValue = value;
                    OnPropertyChanged("Number");
                }
		    }
		
		    string suffixValue;
		    public string Suffix {
			    get{ return suffixValue; }
                set {
                    if (suffixValue == value) return;
                    suffixValue = value;
                    OnPropertyChanged("Suffix");
                }
		    }
		
		    public string SampleDescription { get; set; }
		    public string PatientExtCode { get; set; }
		    public string PatientFIO { get; set; }
		    public string MethodicName { get; set; }
		    public SqlQuery Query { get; private set; }
    }
}
