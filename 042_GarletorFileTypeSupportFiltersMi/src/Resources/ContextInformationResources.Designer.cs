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
    internal class ContextInformationResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ContextInformationResources() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources.ContextInformationRes" +
                            "ources", typeof(ContextInformationResources).Assembly);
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
        ///   Выполняет поиск локализованной строки, сходной с Заменяющий текст.
        /// </summary>
        internal static string AlternativeDescriptionContextInformationName {
            get {
                return ResourceManager.GetString("AlternativeDescriptionContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Замещающий текст группы.
        /// </summary>
        internal static string AlternativeGroupDescriptionContextInformationDescription {
            get {
                return ResourceManager.GetString("AlternativeGroupDescriptionContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст из группы.
        /// </summary>
        internal static string AlternativeGroupTextContextInformationDescription {
            get {
                return ResourceManager.GetString("AlternativeGroupTextContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заголовок замещающего текста группы.
        /// </summary>
        internal static string AlternativeGroupTitleContextInformationDescription {
            get {
                return ResourceManager.GetString("AlternativeGroupTitleContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Замещающий текст изображения.
        /// </summary>
        internal static string AlternativeImageDescriptionContextInformationDescription {
            get {
                return ResourceManager.GetString("AlternativeImageDescriptionContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заголовок замещающего текста изображения.
        /// </summary>
        internal static string AlternativeImageTitleContextInformationDescription {
            get {
                return ResourceManager.GetString("AlternativeImageTitleContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст из текстового поля.
        /// </summary>
        internal static string AlternativeTextBoxDescriptionContextInformationDescription {
            get {
                return ResourceManager.GetString("AlternativeTextBoxDescriptionContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст из текстового поля.
        /// </summary>
        internal static string AlternativeTextBoxTextContextInformationDescription {
            get {
                return ResourceManager.GetString("AlternativeTextBoxTextContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заголовок замещающего текста текстового поля.
        /// </summary>
        internal static string AlternativeTextBoxTitleContextInformationDescription {
            get {
                return ResourceManager.GetString("AlternativeTextBoxTitleContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Альтернативный текст.
        /// </summary>
        internal static string AlternativeTextContextInformationCode {
            get {
                return ResourceManager.GetString("AlternativeTextContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Комментарий.
        /// </summary>
        internal static string AlternativeTextContextInformationName {
            get {
                return ResourceManager.GetString("AlternativeTextContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заголовок.
        /// </summary>
        internal static string AlternativeTitleContextInformationName {
            get {
                return ResourceManager.GetString("AlternativeTitleContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст по умолчанию.
        /// </summary>
        internal static string ContentControlDefaultTextCode {
            get {
                return ResourceManager.GetString("ContentControlDefaultTextCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст по умолчанию для элемента управления содержимым.
        /// </summary>
        internal static string ContentControlDefaultTextDescription {
            get {
                return ResourceManager.GetString("ContentControlDefaultTextDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст.
        /// </summary>
        internal static string ContentControlDefaultTextName {
            get {
                return ResourceManager.GetString("ContentControlDefaultTextName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Отображаемое имя элемента.
        /// </summary>
        internal static string ContentControlListItemContexInformationDescription {
            get {
                return ResourceManager.GetString("ContentControlListItemContexInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Выбранное значение.
        /// </summary>
        internal static string ContentControlListItemContextInformationCode {
            get {
                return ResourceManager.GetString("ContentControlListItemContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Отображаемое имя.
        /// </summary>
        internal static string ContentControlListItemContextInformationName {
            get {
                return ResourceManager.GetString("ContentControlListItemContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Значение элемента.
        /// </summary>
        internal static string ContentControlListItemValueContexInformationDescription {
            get {
                return ResourceManager.GetString("ContentControlListItemValueContexInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Значение элемента.
        /// </summary>
        internal static string ContentControlListItemValueContextInformationCode {
            get {
                return ResourceManager.GetString("ContentControlListItemValueContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Значение.
        /// </summary>
        internal static string ContentControlListItemValueContextInformationName {
            get {
                return ResourceManager.GetString("ContentControlListItemValueContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст заполнителя.
        /// </summary>
        internal static string ContentControlParagraphCode {
            get {
                return ResourceManager.GetString("ContentControlParagraphCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Описательный текст для элемента
        ///управления содержимым.
        /// </summary>
        internal static string ContentControlParagraphDescription {
            get {
                return ResourceManager.GetString("ContentControlParagraphDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Пояснение.
        /// </summary>
        internal static string ContentControlParagraphName {
            get {
                return ResourceManager.GetString("ContentControlParagraphName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заголовок.
        /// </summary>
        internal static string ContentControlTitleContextInformationCode {
            get {
                return ResourceManager.GetString("ContentControlTitleContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заголовок элемента управления содержимым.
        /// </summary>
        internal static string ContentControlTitleContextInformationDescription {
            get {
                return ResourceManager.GetString("ContentControlTitleContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Название.
        /// </summary>
        internal static string ContentControlTitleContextInformationName {
            get {
                return ResourceManager.GetString("ContentControlTitleContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Переводимый элемент-заполнитель.
        /// </summary>
        internal static string ContentControlTranslatablePlaceholderCode {
            get {
                return ResourceManager.GetString("ContentControlTranslatablePlaceholderCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст, вставленный вместо содержимого элемента
        ///управления содержимым.
        /// </summary>
        internal static string ContentControlTranslatablePlaceholderDescription {
            get {
                return ResourceManager.GetString("ContentControlTranslatablePlaceholderDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заполнитель.
        /// </summary>
        internal static string ContentControlTranslatablePlaceholderName {
            get {
                return ResourceManager.GetString("ContentControlTranslatablePlaceholderName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Содержимое.
        /// </summary>
        internal static string DropDownFormFieldItemContextInformationCode {
            get {
                return ResourceManager.GetString("DropDownFormFieldItemContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Содержимое раскрывающегося элемента формы.
        /// </summary>
        internal static string DropDownFormFieldItemContextInformationDescription {
            get {
                return ResourceManager.GetString("DropDownFormFieldItemContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Раскрывающийся элемент формы.
        /// </summary>
        internal static string DropDownFormFieldItemContextInformationName {
            get {
                return ResourceManager.GetString("DropDownFormFieldItemContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст формулы.
        /// </summary>
        internal static string EquationContextInformationCode {
            get {
                return ResourceManager.GetString("EquationContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Формула вставляемая в документ..
        /// </summary>
        internal static string EquationContextInformationDescription {
            get {
                return ResourceManager.GetString("EquationContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Формула.
        /// </summary>
        internal static string EquationContextInformationName {
            get {
                return ResourceManager.GetString("EquationContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Ключ справки.
        /// </summary>
        internal static string FormFieldHelpKeyContextInformationCode {
            get {
                return ResourceManager.GetString("FormFieldHelpKeyContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Ключ справки для текстового поля формы или флажка.
        ///Значением данного ключа может быть буквенный ключ для справки или текст
        /// для отображения в текстовом поле. При значении false (ложь) элемент TYPE относится [1]..
        /// </summary>
        internal static string FormFieldHelpKeyContextInformationDescription {
            get {
                return ResourceManager.GetString("FormFieldHelpKeyContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Ключ справки.
        /// </summary>
        internal static string FormFieldHelpKeyContextInformationName {
            get {
                return ResourceManager.GetString("FormFieldHelpKeyContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст строки состояния.
        /// </summary>
        internal static string FormFieldStatusBarTextContextInformationCode {
            get {
                return ResourceManager.GetString("FormFieldStatusBarTextContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Поле справочного текста строки состояния.
        /// </summary>
        internal static string FormFieldStatusBarTextContextInformationDescription {
            get {
                return ResourceManager.GetString("FormFieldStatusBarTextContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Строка состояния.
        /// </summary>
        internal static string FormFieldStatusBarTextContextInformationName {
            get {
                return ResourceManager.GetString("FormFieldStatusBarTextContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Ссылка из группы.
        /// </summary>
        internal static string GroupHyperlinkAddressContextInformation {
            get {
                return ResourceManager.GetString("GroupHyperlinkAddressContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Получатель электронной почты для целевой ссылки из группы.
        /// </summary>
        internal static string GroupHyperlinkEmailRecipientContextInformation {
            get {
                return ResourceManager.GetString("GroupHyperlinkEmailRecipientContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Тема для целевой ссылки из группы.
        /// </summary>
        internal static string GroupHyperlinkEmailSubjectContextInformation {
            get {
                return ResourceManager.GetString("GroupHyperlinkEmailSubjectContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Комментарий для ссылки из группы.
        /// </summary>
        internal static string GroupHyperlinkTooltipContextInformation {
            get {
                return ResourceManager.GetString("GroupHyperlinkTooltipContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст гиперссылки.
        /// </summary>
        internal static string HyperlinkContextInformationCode {
            get {
                return ResourceManager.GetString("HyperlinkContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст, помеченный как гиперссылка..
        /// </summary>
        internal static string HyperlinkContextInformationDescription {
            get {
                return ResourceManager.GetString("HyperlinkContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Гиперссылка.
        /// </summary>
        internal static string HyperlinkContextInformationName {
            get {
                return ResourceManager.GetString("HyperlinkContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Ссылка из изображения.
        /// </summary>
        internal static string ImageHyperlinkAddressContextInformation {
            get {
                return ResourceManager.GetString("ImageHyperlinkAddressContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Получатель электронной почты для гиперссылки из изображения.
        /// </summary>
        internal static string ImageHyperlinkEmailRecipientContextInformation {
            get {
                return ResourceManager.GetString("ImageHyperlinkEmailRecipientContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Тема для гиперссылки из изображения.
        /// </summary>
        internal static string ImageHyperlinkEmailSubjectContextInformation {
            get {
                return ResourceManager.GetString("ImageHyperlinkEmailSubjectContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Комментарий для ссылки из изображения.
        /// </summary>
        internal static string ImageHyperlinkTooltipContextInformation {
            get {
                return ResourceManager.GetString("ImageHyperlinkTooltipContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Нумерация или маркер.
        /// </summary>
        internal static string NumberingContextInformationCode {
            get {
                return ResourceManager.GetString("NumberingContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Нумерация или маркер списка..
        /// </summary>
        internal static string NumberingContextInformationDescription {
            get {
                return ResourceManager.GetString("NumberingContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Нумерация.
        /// </summary>
        internal static string NumberingContextInformationName {
            get {
                return ResourceManager.GetString("NumberingContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Имя.
        /// </summary>
        internal static string SignatureLineContextInformationCode {
            get {
                return ResourceManager.GetString("SignatureLineContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Заключительные штрихи.
        /// </summary>
        internal static string SignatureLineContextInformationName {
            get {
                return ResourceManager.GetString("SignatureLineContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Адрес электронной почты лица, который должен подписать строку подписи.
        /// </summary>
        internal static string SignatureLineEmailContextInformationDescription {
            get {
                return ResourceManager.GetString("SignatureLineEmailContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Имя лица, которое должно подписать строк подписи.
        /// </summary>
        internal static string SignatureLineNameContextInformationDescription {
            get {
                return ResourceManager.GetString("SignatureLineNameContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Название или звание лица, которое должно подписать данную строку подписи.
        /// </summary>
        internal static string SignatureLineTitleContextInformationDescription {
            get {
                return ResourceManager.GetString("SignatureLineTitleContextInformationDescription", resourceCulture);
            }
        }
        
        internal static string SubtitleContextInformationCode {
            get {
                return ResourceManager.GetString("SubtitleContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Подзаголовок документа..
        /// </summary>
        internal static string SubtitleContextInformationDescription {
            get {
                return ResourceManager.GetString("SubtitleContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Подзаголовок.
        /// </summary>
        internal static string SubtitleContextInformationName {
            get {
                return ResourceManager.GetString("SubtitleContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Подпись.
        /// </summary>
        internal static string TableCaptionContextInformationCode {
            get {
                return ResourceManager.GetString("TableCaptionContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст подписи таблицы..
        /// </summary>
        internal static string TableCaptionContextInformationDescription {
            get {
                return ResourceManager.GetString("TableCaptionContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Подпись таблицы.
        /// </summary>
        internal static string TableCaptionContextInformationName {
            get {
                return ResourceManager.GetString("TableCaptionContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Описание.
        /// </summary>
        internal static string TableDescriptionContextInformationCode {
            get {
                return ResourceManager.GetString("TableDescriptionContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Описание таблицы..
        /// </summary>
        internal static string TableDescriptionContextInformationDescription {
            get {
                return ResourceManager.GetString("TableDescriptionContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Описание таблицы.
        /// </summary>
        internal static string TableDescriptionContextInformationName {
            get {
                return ResourceManager.GetString("TableDescriptionContextInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Ссылка из текстового поля.
        /// </summary>
        internal static string TextBoxHyperlinkAddressContextInformation {
            get {
                return ResourceManager.GetString("TextBoxHyperlinkAddressContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Получатель электронной почты для ссылки из текстового поля.
        /// </summary>
        internal static string TextBoxHyperlinkEmailRecipientContextInformation {
            get {
                return ResourceManager.GetString("TextBoxHyperlinkEmailRecipientContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Тема для ссылки из текстового поля.
        /// </summary>
        internal static string TextBoxHyperlinkEmailSubjectContextInformation {
            get {
                return ResourceManager.GetString("TextBoxHyperlinkEmailSubjectContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Комментарий для ссылки из текстового поля.
        /// </summary>
        internal static string TextBoxHyperlinkTooltipContextInformation {
            get {
                return ResourceManager.GetString("TextBoxHyperlinkTooltipContextInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст.
        /// </summary>
        internal static string TextFormFieldContextInformationCode {
            get {
                return ResourceManager.GetString("TextFormFieldContextInformationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст поля формы..
        /// </summary>
        internal static string TextFormFieldContextInformationDescription {
            get {
                return ResourceManager.GetString("TextFormFieldContextInformationDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Текст поля формы.
        /// </summary>
        internal static string TextFormFieldContextInformationName {
            get {
                return ResourceManager.GetString("TextFormFieldContextInformationName", resourceCulture);
            }
        }
    }
}
