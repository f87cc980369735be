// Stand-in for the SERP framework's entity interfaces (SERP is an outside framework that no registry serves).
namespace SERP.Framework.Entities.Interfaces;

public interface IIdEntity { Guid Id { get; set; } }
public interface ICodeEntity { string Code { get; set; } }
public interface INameEntity { string Name { get; set; } }
public interface IDescriptionEntity { string Description { get; set; } }
public interface IImageEntity { string ImageUrl { get; set; } }
