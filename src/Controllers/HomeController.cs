using Microsoft.AspNetCore.Mvc;

namespace Narwhal.Fe.MvcModule.Controllers;

/// <summary>
/// The host's start page, showing the module's view components.
/// </summary>
public class HomeController : Controller
{
    [HttpGet("/")]
    public IActionResult Index() => View();
}
