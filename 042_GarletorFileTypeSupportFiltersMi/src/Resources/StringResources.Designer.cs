namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources {
    /// <summary>
    ///   Строгий тип ресурса для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан средством StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources.StringResources" +
                            "", typeof(StringResources).Assembly);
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
        ///   Выполняет поиск локализованной строки, сходной с Продолжить обработку ({0}).
        /// </summary>
        internal static string ContinueProcessing {
            get {
                return ResourceManager.GetString("ContinueProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Дополнительный тег.
        /// </summary>
        internal static string ExtraTag {
            get {
                return ResourceManager.GetString("ExtraTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Дополнительный тег после сегмента.
        /// </summary>
        internal static string ExtraTagAfterSegment {
            get {
                return ResourceManager.GetString("ExtraTagAfterSegment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Дополнительный тег вне сегментов.
        /// </summary>
        internal static string ExtraTagOutsideSegments {
            get {
                return ResourceManager.GetString("ExtraTagOutsideSegments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Вложенное поле..
        /// </summary>
        internal static string FieldNestingExceptionText {
            get {
                return ResourceManager.GetString("FieldNestingExceptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Поле {0} не закрыто..
        /// </summary>
        internal static string FieldNotClosedMessage {
            get {
                return ResourceManager.GetString("FieldNotClosedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Форматирование текста с помощью выделения цветом.
        /// </summary>
        internal static string HighlightColorDescription {
            get {
                return ResourceManager.GetString("HighlightColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Выделение цветом.
        /// </summary>
        internal static string HighlightColorName {
            get {
                return ResourceManager.GetString("HighlightColorName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Иллюстрация была перемещена между абзацами..
        /// </summary>
        internal static string IllustrationMovedBetweenParagraphsError {
            get {
                return ResourceManager.GetString("IllustrationMovedBetweenParagraphsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Отображает документ в упрощенном виде..
        /// </summary>
        internal static string InternalRealtimePreview_Description {
            get {
                return ResourceManager.GetString("InternalRealtimePreview_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Внутренний просмотр.
        /// </summary>
        internal static string InternalRealtimePreview_Name {
            get {
                return ResourceManager.GetString("InternalRealtimePreview_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Внутренний просмотр DSO.
        /// </summary>
        internal static string InternalRealtimePreviewDso_Name {
            get {
                return ResourceManager.GetString("InternalRealtimePreviewDso_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Предварительный просмотр Word.
        /// </summary>
        internal static string InternalRealtimePreviewWord_Name {
            get {
                return ResourceManager.GetString("InternalRealtimePreviewWord_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Не файл MS Word или неверный файл..
        /// </summary>
        internal static string InvalidFile {
            get {
                return ResourceManager.GetString("InvalidFile", resourceCulture);
            }
        }
        
        internal static string InvalidIndexEntry {
            get {
                return ResourceManager.GetString("InvalidIndexEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Обнаружено несоответствие между параметром Choice (Выбор) и параметром Fallback (Альтернатива)..
        /// </summary>
        internal static string MatchBetweenChoiceAndFallbackParagraphsError {
            get {
                return ResourceManager.GetString("MatchBetweenChoiceAndFallbackParagraphsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Источник.
        /// </summary>
        internal static string MessageOrigin {
            get {
                return ResourceManager.GetString("MessageOrigin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Отсутствует тег.
        /// </summary>
        internal static string MissingTag {
            get {
                return ResourceManager.GetString("MissingTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Отсутствует тег после сегмента..
        /// </summary>
        internal static string MissingTagAfterSegment {
            get {
                return ResourceManager.GetString("MissingTagAfterSegment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Отсутствует тег вне сегментов..
        /// </summary>
        internal static string MissingTagOutsideSegments {
            get {
                return ResourceManager.GetString("MissingTagOutsideSegments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Удаляет цветной фон с текста..
        /// </summary>
        internal static string NoHighlightColorDescription {
            get {
                return ResourceManager.GetString("NoHighlightColorDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Нет выделения.
        /// </summary>
        internal static string NoHighlightColorName {
            get {
                return ResourceManager.GetString("NoHighlightColorName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Отключение параметра смены регистра прописных букв для проверяемого текста..
        /// </summary>
        internal static string NoSmallCapsDescription {
            get {
                return ResourceManager.GetString("NoSmallCapsDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Без уменьшения высоты прописных букв.
        /// </summary>
        internal static string NoSmallCapsName {
            get {
                return ResourceManager.GetString("NoSmallCapsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Обработка остановлена..
        /// </summary>
        internal static string ProcessingStopped {
            get {
                return ResourceManager.GetString("ProcessingStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Обновление встроенного содержимого, затем повторите операцию..
        /// </summary>
        internal static string RefreshEmbeddedContent {
            get {
                return ResourceManager.GetString("RefreshEmbeddedContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Необходимый текст в указателе сортируется с помощью этоготега..
        /// </summary>
        internal static string SortOrderIndexDescription {
            get {
                return ResourceManager.GetString("SortOrderIndexDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Порядок сортировки указателя.
        /// </summary>
        internal static string SortOrderIndexName {
            get {
                return ResourceManager.GetString("SortOrderIndexName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Используется исходное содержимое.
        /// </summary>
        internal static string SourceContentUsed {
            get {
                return ResourceManager.GetString("SourceContentUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Стиль {0} не поддерживается фильтром словаря терминов. Исходный фильтр используется для извлечения текста..
        /// </summary>
        internal static string StyleNotSupported {
            get {
                return ResourceManager.GetString("StyleNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Обнаружено некорректное вложение таблицы и поля..
        /// </summary>
        internal static string TableAndFieldIncorrectNesting {
            get {
                return ResourceManager.GetString("TableAndFieldIncorrectNesting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Комментарии не поддерживаются в качестве вспомогательного содержимого. Текст в комментариях игнорируется для создания предварительного просмотра в реальном времени..
        /// </summary>
        internal static string UnsupportedComment {
            get {
                return ResourceManager.GetString("UnsupportedComment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Масштаб 100%.
        /// </summary>
        internal static string Zoom100Percent {
            get {
                return ResourceManager.GetString("Zoom100Percent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Масштаб 25%.
        /// </summary>
        internal static string Zoom25Percent {
            get {
                return ResourceManager.GetString("Zoom25Percent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Масштаб 50%.
        /// </summary>
        internal static string Zoom50Percent {
            get {
                return ResourceManager.GetString("Zoom50Percent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с Масштаб 75%.
        /// </summary>
        internal static string Zoom75Percent {
            get {
                return ResourceManager.GetString("Zoom75Percent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с По ширине страницы.
        /// </summary>
        internal static string ZoomFitToPage {
            get {
                return ResourceManager.GetString("ZoomFitToPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выполняет поиск локализованной строки, сходной с По ширине окна.
        /// </summary>
        internal static string ZoomFitToWidth {
            get {
                return ResourceManager.GetString("ZoomFitToWidth", resourceCulture);
            }
        }
    }
}
