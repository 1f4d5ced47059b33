namespace Independentsoft.Graph.Teams
{
    public enum TeamSpecialization
    {
        None,
        EducationClass,
        EducationProfessionalLearningCommunity,
        EducationStaff,
        EducationStandard,
        UnknownFutureValue
    }
}
