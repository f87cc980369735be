// Stand-in for the SERP framework's request user (SERP is an outside framework that no registry serves).
namespace SERP.Framework.Business;

public class RequestUser
{
    public Guid Id { get; set; }
    public string UserName { get; set; }
    public Guid ApplicationId { get; set; }
}
