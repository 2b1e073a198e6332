using IS.GTNExpert.Platform.BLL.CreateItemStrategy.CreateParamTypes.Interface;

namespace IS.GTNExpert.BLL.Stealing.CreatePram
{
    /// <summary>
    /// параметты создания сущности
    /// </summary>
    public class GibddDeprivationCreateParam : CreateParam
    {
        /// <summary>
        /// идентификатор лица
        /// </summary>
        public string Person_Id { get; set; }
    }
}
