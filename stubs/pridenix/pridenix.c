/* Stands in for pridenix.revit.addon.dll, the product's native component: the colour picker asks on the terminal, the texts come from a small English table. */
#include <stdio.h>
#include <string.h>

typedef struct
{
	int _initColorValid;
	unsigned int _initColor;
	unsigned int _resultColor;
	char _resultColorname[256];
	int _overwrite;
} PickerData;

typedef struct
{
	char _key[256];
	char _result[256];
} LocalizedStringData;

static const char *texts[][2] =
{
	{ "revit.ribbon.panelname", "Pridenix" },
	{ "revit.ribbon.pickbuttonname", "PickColor" },
	{ "revit.ribbon.pickbuttontext", "Pick Color" },
	{ "revit.ribbon.pickbuttontooltip", "Pick a color and make it a material" },
};

int ShowPickerDialog(PickerData *data)
{
	char line[300];
	unsigned int red, green, blue;
	int name = 0;

	printf("Colour (RRGGBB) and name: ");
	fflush(stdout);
	if (!fgets(line, sizeof line, stdin))
		return 0;
	line[strcspn(line, "\r\n")] = 0;
	if (sscanf(line, "%2x%2x%2x %n", &red, &green, &blue, &name) != 3 || !line[name])
		return 0;
	snprintf(data->_resultColorname, sizeof data->_resultColorname, "%s", line + name);
	data->_resultColor = red | green << 8 | blue << 16;
	return 1;
}

int GetLocalizedString(LocalizedStringData *data)
{
	for (size_t i = 0; i < sizeof texts / sizeof texts[0]; i++)
	{
		if (strcmp(data->_key, texts[i][0]) == 0)
		{
			snprintf(data->_result, sizeof data->_result, "%s", texts[i][1]);
			return 1;
		}
	}
	return 0;
}
