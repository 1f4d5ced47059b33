namespace Independentsoft.Graph
{
    public enum ReferenceAttachmentPermission
    {
        None,
        AnonymousEdit,
        AnonymousView,
        Edit,
        OrganizationEdit,
        OrganizationView,
        Other,
        View
    }
}
