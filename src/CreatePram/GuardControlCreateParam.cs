using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;

namespace IS.GTNExpert.BLL.Stealing.CreatePram
{
    /// <summary>
    /// Класс параметров для Item-стратегий для создания объекта Надзор и контроль
    /// </summary>
    public class GuardControlCreateParam : CreateParam
    {
        /// <summary>
        /// Идентификатор лица
        /// </summary>
        public string PersonId { get; set; }
    }
}
