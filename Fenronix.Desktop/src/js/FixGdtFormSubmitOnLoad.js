// Runs in every new script context, before the page's own scripts. A form that the page
// submits while the document is still loading (the GDT form from its load code) is submitted
// only once the document has finished loading, instead of cutting the load short.
(function () {
    if (window._msngrFixGdtFormSubmitOnLoad) {
        return;
    }
    window._msngrFixGdtFormSubmitOnLoad = true;

    var submit = HTMLFormElement.prototype.submit;
    HTMLFormElement.prototype.submit = function () {
        var form = this;
        if (document.readyState === 'complete') {
            submit.call(form);
            return;
        }
        console.log('form submit deferred until the page has loaded');
        window.addEventListener('load', function () { submit.call(form); }, false);
    };
})();
