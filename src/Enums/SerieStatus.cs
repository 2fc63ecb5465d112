using System.ComponentModel;

namespace DataAccess.Enums
{
    [TypeConverter(typeof(SerieStatusEnumConverter))]
    public enum SerieStatus
    {
        /// <summary>
        /// Values are implicit from 0; inserting a member before Utilized changes the meaning of
        /// any stored number.
        /// </summary>
        InWork,                 //серия, не являющаеся заново вскрытой
        Expended,               //Израсходована, выполнившая свое назначение, не пригодная к дальнейшему использованию (состояние серии контроля, определяется ПО).
        Expired,                //Просроченная, недоступная для использования.
        Utilized                //Утилизирована - ПК помечен как утерянный (состояние серии контроля, задаётся пользователем).
    }
}
