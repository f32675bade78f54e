namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Класс, формирующий текст
    /// </summary>
    class SQLBuilderPlainText : SQLBuilder
    {
        /// <summary>
        /// конструктор, вызывающий конструктор базового класса
        /// </summary>
        /// <param name="parent">объект-владелец</param>
        public SQLBuilderPlainText(UpdatablePersistent parent)
            : base(parent)
        {
        }

    }
}
