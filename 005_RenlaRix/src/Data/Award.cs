using System;

using RenlaRix.Html;

namespace RenlaRix.Data
{
    /// <summary>
    /// Награда
    /// </summary>
    [Serializable]
    [BarCode("AWR", ElementType.Class)]
    public class Award : IComparable
    {
        /// <summary>
        /// Регистрационный номер награды
        /// </summary>
        [ExcelName("Номер")]
        [BarCode("NU", ElementType.Value, true)]
        public string Number { get; set; }
        /// <summary>
        /// Наименование награды
        /// </summary>
        [BarCode("NA", ElementType.Value, true)]
        [ExcelName("Название")]
        public string Name { get; set; }
        /// <summary>
        /// Дата получения награды
        /// </summary>
        [BarCode("IS", ElementType.Value)]
        [ExcelName("Дата получения")]
        public DateTime? Issued { get; set; }

        /// <summary>
        /// Имеет ли свойство Issued значение
        /// </summary>
        public bool IssuedHasValue
        {
            get { return this.Issued.HasValue; }
        }

        /// <summary>
        /// Значение свойства Issued
        /// </summary>
        public DateTime IssuedValue
        {
            get
            {
                // A missing date becomes DateTime.MinValue. Use IssuedHasValue to tell it apart
                // from a real date.
                return this.Issued == null ? DateTime.MinValue : this.Issued.Value;
            }
        }


        /// <summary>
        /// Сравнивание объектов
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>Результат сравнения</returns>
        public int CompareTo(object obj)
        {
            Award spt = (Award)obj;
            // Orders by issue date only, so awards with no date sort before every dated one. The
            // cast throws for anything but Award.
            return this.IssuedValue.CompareTo(spt.IssuedValue);
        }
    }

}
