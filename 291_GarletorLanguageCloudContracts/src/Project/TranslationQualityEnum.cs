namespace Garletor.LanguageCloud.Contracts.Project
{
    public enum TranslationQualityEnum
    {
        /// <summary>
        /// Quality levels run from lowest at Q1 to highest at Q5, so the numeric order matches the
        /// quality order.
        /// </summary>
        Q1,//Q1: Borderline
        Q2,//Q2: Good enough
        Q3,//Q3: Close to human
        Q4,//Q4: Human
        Q5 //Q5: Human Post Edit
    }
}
