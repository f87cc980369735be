/*
 * Holds the selector state: the cookie id, the matching application and the full list. The
 * constructor flags the match by writing to an item of the caller's sequence.
 */
using SERP.Framework.Entities.Interfaces;

namespace Narwhal.Fe.MvcModule.BaseComponnents.Controllers.Components;

public class ApplicationSelectorViewModel
{
    public ApplicationSelectorViewModel(Guid? currentApplicationId, IEnumerable<ApplicationViewModel> availableApplications)
    {
        CurrentApplicationId = currentApplicationId;
        // A null list, a null id or an id not in the list leaves CurrentApplication null, since a
        // Guid never equals a null Guid?.
        CurrentApplication = availableApplications?.FirstOrDefault(x => x.Id == currentApplicationId);

        if (CurrentApplication != null)
        {
            // The flag is set on the found object, so the view only sees it if enumerating
            // AvailableApplications yields that same object again.
            CurrentApplication.IsCurrent = true;
        }
        AvailableApplications = availableApplications;
    }

    public Guid? CurrentApplicationId { get; }
    public ApplicationViewModel CurrentApplication { get; }
    
    public IEnumerable<ApplicationViewModel> AvailableApplications { get; }
}


public class ApplicationViewModel :IIdEntity, ICodeEntity, INameEntity, IDescriptionEntity, IImageEntity
{
    public ApplicationViewModel(Guid id, string code, string name, string description, string imageUrl)
    {
        Id = id;
        Code = code;
        Name = name;
        Description = description;
        ImageUrl = imageUrl;
    }

    public Guid Id { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string ImageUrl { get; set; }
    public bool IsCurrent { get; set; }
}
