using System;
using RenlaRix.Dictionaries;
using RenlaRix.Html;

namespace RenlaRix.Data
{
    /// <summary>
    /// Документ
    /// </summary>
    [Serializable]
    [BarCode("DE", ElementType.Class)]
    public class DocumentEntity
    {
        /// <summary>
        /// Тип
        /// </summary>
        [ExcelName("Тип документа")]
        [BarCode("TY", ElementType.Link)]
        public DocumentType Type { get; set; }

        /// <summary>
        /// Тип
        /// </summary>
        public string TypeName
        {
            get
            {
                string result = string.Empty;
                if (Type != null)
                    result += Type.Name;
                return result;
            }
        }

        /// <summary>
        /// Серия документа
        /// </summary>
        [BarCode("SE", ElementType.Value, true)]
        [ExcelName("Серия")]
        public string Serie { get; set; }

        /// <summary>
        /// Номер
        /// </summary>
        [ExcelName("Номер")]
        [BarCode("NU", ElementType.Value, true)]
        public string Number { get; set; }

        /// <summary>
        /// Кем выдан подтвержденний документ
        /// </summary>
        [BarCode("IS", ElementType.Value, true)]
        [ExcelName("Кем выдан")]
        public string Issued { get; set; }
        
        /// <summary>
        /// Дата выдачи
        /// </summary>
        [ExcelName("Дата выдачи")]
        [BarCode("ISD", ElementType.Value)]
        public DateTime? IssueDate { get; set; }

        /// <summary>
        /// Дата выдачи имеет значение
        /// </summary>
        public bool IssueDateHasValue
        {
            get { return IssueDate.HasValue; }
        }

        /// <summary>
        /// Дата выдачи
        /// </summary>
        public DateTime IssueDateValue
        {
            get { return IssueDate ?? DateTime.Now; }
        }
    }
}
