// Hands the order file (e.g. a GDT file) to the order-entry page: its name and content go into
// the page's FILENAME and FILEDATA fields, then the page's own FillFieldsFromGDT() fills the
// form from them and CheckFields() checks it.
(function () {
    function field(id) {
        return document.getElementById(id) || document.getElementsByName(id)[0];
    }

    var filedata = field('FILEDATA');
    if (filedata === undefined || filedata === null) {
        console.log('FILEDATA not found');
        return;
    }

    var filename = field('FILENAME');
    if (filename !== undefined && filename !== null) {
        filename.value = _msngrBrowserArgument.FileName;
    }
    filedata.value = _msngrBrowserArgument.FileContent;
    console.log('FILEDATA filled');

    if (typeof FillFieldsFromGDT === 'function' && FillFieldsFromGDT() && typeof CheckFields === 'function') {
        CheckFields();
    }
})();
