namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources {
    /// <summary>
    ///   Строгий тип ресурса для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DrawingMLResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DrawingMLResources() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources.DrawingMLResource" +
                            "s", typeof(DrawingMLResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Описание.
        /// </summary>
        internal static string AlternativeContextInformationDescriptionName {
            get {
                return ResourceManager.GetString("AlternativeContextInformationDescriptionName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заголовок.
        /// </summary>
        internal static string AlternativeContextInformationTitleName {
            get {
                return ResourceManager.GetString("AlternativeContextInformationTitleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Описание графической диаграммы.
        /// </summary>
        internal static string AlternativeDiagramContextInformationDescription {
            get {
                return ResourceManager.GetString("AlternativeDiagramContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заголовок графической диаграммы.
        /// </summary>
        internal static string AlternativeDiagramContextInformationTitle {
            get {
                return ResourceManager.GetString("AlternativeDiagramContextInformationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Описание.
        /// </summary>
        internal static string AlternativeDiagramPointContextInformationDescription {
            get {
                return ResourceManager.GetString("AlternativeDiagramPointContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заголовок.
        /// </summary>
        internal static string AlternativeDiagramPointContextInformationTitle {
            get {
                return ResourceManager.GetString("AlternativeDiagramPointContextInformationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст замещения.
        /// </summary>
        internal static string AlternativeTextContextInformationCode {
            get {
                return ResourceManager.GetString("AlternativeTextContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Ссылка из схемы.
        /// </summary>
        internal static string DiagramHyperlinkAddressContextInformation {
            get {
                return ResourceManager.GetString("DiagramHyperlinkAddressContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Получатель электронной почты для гиперссылки из схемы.
        /// </summary>
        internal static string DiagramHyperlinkEmailRecipientContextInformation {
            get {
                return ResourceManager.GetString("DiagramHyperlinkEmailRecipientContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Тема гиперссылки диаграммы.
        /// </summary>
        internal static string DiagramHyperlinkEmailSubjectContextInformation {
            get {
                return ResourceManager.GetString("DiagramHyperlinkEmailSubjectContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Комментарий для ссылки из схемы.
        /// </summary>
        internal static string DiagramHyperlinkTooltipContextInformation {
            get {
                return ResourceManager.GetString("DiagramHyperlinkTooltipContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Ссылка из точки на схеме.
        /// </summary>
        internal static string DiagramPointHyperlinkAddressContextInformation {
            get {
                return ResourceManager.GetString("DiagramPointHyperlinkAddressContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Получатель электронной почты для гиперссылки из точки на схеме.
        /// </summary>
        internal static string DiagramPointHyperlinkEmailRecipientContextInformation {
            get {
                return ResourceManager.GetString("DiagramPointHyperlinkEmailRecipientContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Тема для гиперссылки из точки на схеме.
        /// </summary>
        internal static string DiagramPointHyperlinkEmailSubjectContextInformation {
            get {
                return ResourceManager.GetString("DiagramPointHyperlinkEmailSubjectContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Комментарий для ссылки из точки на схеме.
        /// </summary>
        internal static string DiagramPointHyperlinkTooltipContextInformation {
            get {
                return ResourceManager.GetString("DiagramPointHyperlinkTooltipContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Цель внутренней ссылки.
        /// </summary>
        internal static string ParagraphContextInformationCode {
            get {
                return ResourceManager.GetString("ParagraphContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Внутренняя ссылка, относящаяся к расположению заявленной цели внутри документа..
        /// </summary>
        internal static string ParagraphContextInformationDescription {
            get {
                return ResourceManager.GetString("ParagraphContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Внутренняя ссылка.
        /// </summary>
        internal static string ParagraphContextInformationName {
            get {
                return ResourceManager.GetString("ParagraphContextInformationName", resourceCulture);
            }
        }
    }
}
